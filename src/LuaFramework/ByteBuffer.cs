/*
 * Wraps a MemoryStream in either writing or reading mode, set by the constructor: exactly one of
 * writer and reader is set. A writer's ToBytes hands the bytes to a reading buffer.
 */
using System.IO;
using System.Text;

namespace LuaFramework {
    /// <summary>
    /// A message body: little-endian numbers, strings as [ushort length][UTF-8 bytes].
    /// </summary>
    public class ByteBuffer {
        MemoryStream stream = null;
        BinaryWriter writer = null;
        BinaryReader reader = null;

        public ByteBuffer() {
            stream = new MemoryStream();
            writer = new BinaryWriter(stream);
        }

        /// <summary>
        /// Null data gives an empty buffer for writing rather than for reading.
        /// </summary>
        public ByteBuffer(byte[] data) {
            if (data != null) {
                stream = new MemoryStream(data);
                reader = new BinaryReader(stream);
            } else {
                stream = new MemoryStream();
                writer = new BinaryWriter(stream);
            }
        }

        public void Close() {
            if (writer != null) writer.Close();
            if (reader != null) reader.Close();
            stream.Close();
            writer = null;
            reader = null;
            stream = null;
        }

        public void WriteShort(short v) { writer.Write(v); }

        public void WriteString(string v) {
            byte[] bytes = Encoding.UTF8.GetBytes(v);
            // The prefix counts bytes, not characters: "héllo" is 6 UTF-8 bytes, so it is written
            // as 06 00 followed by those bytes.
            writer.Write((ushort)bytes.Length);
            writer.Write(bytes);
        }


        public short ReadShort() { return reader.ReadInt16(); }

        public string ReadString() {
            ushort len = reader.ReadUInt16();
            return Encoding.UTF8.GetString(reader.ReadBytes(len));
        }


        /// <summary>
        /// What was written (or the bytes not yet read).
        /// </summary>
        public byte[] ToBytes() {
            if (writer != null) {
                // Flushes the writer so all written bytes are in the stream before it is copied.
                writer.Flush();
                return stream.ToArray();
            }
            // In reading mode this consumes the rest, which leaves the position at the end.
            return reader.ReadBytes((int)(stream.Length - stream.Position));
        }
    }
}
