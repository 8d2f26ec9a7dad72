// Stand-in for EasyTouch Controls' on-screen controls: ETCBase (a control, registered with ETCInput
// by its GameObject's name), ETCAxis (one input axis: its settings, value and direction state),
// ETCJoystick, ETCDPad, ETCTouchPad and ETCButton. A touch reaches a control through Press/Release;
// the control turns it into its axes' values and states in its own Update, once a frame.
using UnityEngine;
using UnityEngine.UI;

public abstract class ETCBase : MonoBehaviour
{
    /// <summary>Two axes: diagonals allowed; four: one direction at a time.</summary>
    public enum DPadAxis { Two_Axis, Four_Axis }

    public bool visible = true;
    public bool activated = true;
    public bool isSwipeIn, isSwipeOut;
    public DPadAxis dPadAxisCount = DPadAxis.Two_Axis;

    protected bool touched;
    protected float touchX, touchY;

    /// <summary>The axes this control drives; ETCInput finds axes by name through these.</summary>
    public abstract ETCAxis[] Axes { get; }

    /// <summary>The control's picture (the Image on its GameObject).</summary>
    public Image image
    {
        get { return GetComponent<Image>() ?? gameObject.AddComponent<Image>(); }
    }

    /// <summary>
    /// A touch holds the control: for a joystick or D-pad the thumb's offset from the centre (-1..1
    /// each way), for a touch pad the finger's move this frame; a button needs no position.
    /// </summary>
    public void Press(float x = 0, float y = 0)
    {
        touched = true;
        touchX = x;
        touchY = y;
    }

    public void Release()
    {
        touched = false;
        touchX = touchY = 0;
    }

    /// <summary>This frame's input to the axes (x to the first, y to the second); nothing while deactivated.</summary>
    protected void Drive(float x, float y)
    {
        bool on = touched && activated;
        ETCAxis[] axes = Axes;
        axes[0].UpdateAxis(on ? x : 0, on, Time.deltaTime);
        if (axes.Length > 1) axes[1].UpdateAxis(on ? y : 0, on, Time.deltaTime);
    }
}

public class ETCAxis
{
    public enum DirectAction { Rotate, Translate, Scale }
    public enum AxisInfluenced { X, Y, Z }

    public string name;
    /// <summary>A vertical axis reports Up/Down, a horizontal one Right/Left.</summary>
    public readonly bool vertical;

    public bool enable = true, invertedAxis, isEnertia, isAutoStab, isClampRotation, isValueOverTime;
    public float speed = 1, gravity = 2, deadValue = 0.1f, sensitivity = 1, axisThreshold = 0.5f;
    public float inertiaSpeed = 5, inertiaThreshold = 0.01f, autoStabSpeed = 90, autoStabThreshold = 1;
    public float minAngle = -90, maxAngle = 90, overTimeStep = 1, maxOverTimeValue = 1;
    public Transform directTransform;
    public DirectAction directAction = DirectAction.Rotate;
    public AxisInfluenced axisInfluenced = AxisInfluenced.X;

    /// <summary>The axis value this frame.</summary>
    public float axisValue;
    int dir, lastDir;   // -1, 0 or 1: past the threshold this frame / the frame before

    public ETCAxis(string name, bool vertical)
    {
        this.name = name;
        this.vertical = vertical;
    }

    /// <summary>The frame the value went past the threshold in that direction.</summary>
    public bool Down(bool vert, int sign) { return vertical == vert && dir == sign && lastDir != sign; }

    /// <summary>Every frame the value stays past the threshold in that direction.</summary>
    public bool Pressed(bool vert, int sign) { return vertical == vert && dir == sign; }

    public void Reset()
    {
        axisValue = 0;
        dir = lastDir = 0;
    }

    /// <summary>One frame: the raw input (-1..1) and whether a touch holds the control.</summary>
    public void UpdateAxis(float raw, bool held, float dt)
    {
        float target = 0;
        if (enable && Mathf.Abs(raw) >= deadValue) target = (invertedAxis ? -raw : raw) * sensitivity;
        if (isValueOverTime)
        {
            // Grows while held, by overTimeStep a second up to maxOverTimeValue; falls back with gravity.
            if (held && target != 0) axisValue = Mathf.Clamp(axisValue + System.Math.Sign(target) * overTimeStep * dt, -maxOverTimeValue, maxOverTimeValue);
            else axisValue = Toward(axisValue, 0, gravity * dt);
        }
        else if (isEnertia && Mathf.Abs(target - axisValue) > inertiaThreshold) axisValue = Mathf.Lerp(axisValue, target, inertiaSpeed * dt);
        else axisValue = target;
        lastDir = dir;
        dir = axisValue > axisThreshold ? 1 : axisValue < -axisThreshold ? -1 : 0;
        if (enable) Apply(dt);
    }

    // Moves, turns or scales directTransform along the affected axis by value * speed a second.
    void Apply(float dt)
    {
        if (directTransform == null) return;
        Vector3 unit = axisInfluenced == AxisInfluenced.X ? new Vector3(1, 0, 0) : axisInfluenced == AxisInfluenced.Y ? Vector3.up : new Vector3(0, 0, 1);
        float step = axisValue * speed * dt;
        if (directAction == DirectAction.Translate) directTransform.localPosition += unit * step;
        else if (directAction == DirectAction.Scale) directTransform.localScale += unit * step;
        else
        {
            float angle = Vector3.Dot(directTransform.eulerAngles, unit), to = angle + step;
            if (isAutoStab && axisValue == 0) to = Mathf.Abs(angle) <= autoStabThreshold ? 0 : Toward(angle, 0, autoStabSpeed * dt);
            if (isClampRotation) to = Mathf.Clamp(to, minAngle, maxAngle);
            directTransform.eulerAngles += unit * (to - angle);
        }
    }

    static float Toward(float v, float target, float delta)
    {
        return v < target ? Mathf.Min(v + delta, target) : Mathf.Max(v - delta, target);
    }
}

public class ETCJoystick : ETCBase
{
    public ETCAxis axisX = new ETCAxis("Horizontal", false), axisY = new ETCAxis("Vertical", true);
    /// <summary>Turn-and-move speed.</summary>
    public float tmSpeed = 10;
    Image thumb;

    public override ETCAxis[] Axes { get { return new[] { axisX, axisY }; } }

    /// <summary>The thumb's picture (the Image on the child "Thumb", made when first needed).</summary>
    public Image thumbImage
    {
        get
        {
            if (thumb != null) return thumb;
            var go = new GameObject("Thumb");
            go.transform.SetParent(transform, false);
            return thumb = go.AddComponent<Image>();
        }
    }

    void Update()
    {
        // The thumb stays inside the pad: an offset longer than 1 is cut back to 1.
        float m = Mathf.Sqrt(touchX * touchX + touchY * touchY);
        Drive(m > 1 ? touchX / m : touchX, m > 1 ? touchY / m : touchY);
    }
}

public class ETCDPad : ETCBase
{
    public ETCAxis axisX = new ETCAxis("Horizontal", false), axisY = new ETCAxis("Vertical", true);

    public override ETCAxis[] Axes { get { return new[] { axisX, axisY }; } }

    void Update()
    {
        float x = System.Math.Sign(touchX), y = System.Math.Sign(touchY);
        if (dPadAxisCount == DPadAxis.Four_Axis)
        {
            if (Mathf.Abs(touchX) >= Mathf.Abs(touchY)) y = 0; else x = 0;
        }
        Drive(x, y);
    }
}

public class ETCTouchPad : ETCBase
{
    public ETCAxis axisX = new ETCAxis("Horizontal", false), axisY = new ETCAxis("Vertical", true);

    public override ETCAxis[] Axes { get { return new[] { axisX, axisY }; } }

    void Update()
    {
        // A touch pad reports the finger's move: each move counts for one frame.
        Drive(touchX, touchY);
        touchX = touchY = 0;
    }
}

public class ETCButton : ETCBase
{
    public ETCAxis axis = new ETCAxis("Button", false);
    public Sprite pressedSprite;
    public Color pressedColor = Color.white;
    public bool isPressed, isDown, isUp;
    Sprite normalSprite;
    Color normalColor;
    bool swapped;

    public override ETCAxis[] Axes { get { return new[] { axis }; } }

    void Update()
    {
        bool was = isPressed;
        isPressed = touched && activated;
        isDown = isPressed && !was;
        isUp = was && !isPressed;
        Drive(1, 0);
        // While pressed the picture shows the pressed sprite and colour, if one was set.
        if (isDown && pressedSprite != null)
        {
            normalSprite = image.sprite;
            normalColor = image.color;
            image.sprite = pressedSprite;
            image.color = pressedColor;
            swapped = true;
        }
        else if (isUp && swapped)
        {
            image.sprite = normalSprite;
            image.color = normalColor;
            swapped = false;
        }
    }
}
