// Part of the plain stand-in for the game server and record server: the frames both protocols use. It is not the
// real server. A frame is a 12-byte header {u16 tran_type, u16 len, u8 iscontinue, 3 pad, i32 key} then len data
// bytes; header bytes 0-7 and the data carry (b + key[i % 4]) & 0xFF, the key itself is in clear.
using System;
using System.IO;

namespace GameServer
{
    static class Frames
    {
        const int MaxFrame = 60000;

        /// <summary>One frame's data, decoded, with its tran type; null when the client goes.</summary>
        public static byte[] Read(Stream s, out ushort tran)
        {
            tran = 0;
            var hdr = ReadFull(s, 12);
            if (hdr == null) return null;
            var key = BitConverter.GetBytes(BitConverter.ToInt32(hdr, 8));
            for (int i = 0; i < 8; i++) hdr[i] = (byte)(hdr[i] - key[i % 4]);
            tran = BitConverter.ToUInt16(hdr, 0);
            ushort len = BitConverter.ToUInt16(hdr, 2);
            var data = len == 0 ? new byte[0] : ReadFull(s, len);
            if (data == null) return null;
            for (int i = 0; i < data.Length; i++) data[i] = (byte)(data[i] - key[i % 4]);
            return data;
        }

        static byte[] ReadFull(Stream s, int n)
        {
            var b = new byte[n];
            for (int got = 0; got < n;)
            {
                int r = s.Read(b, got, n - got);
                if (r <= 0) return null;
                got += r;
            }
            return b;
        }

        /// <summary>One message in frames of at most MaxFrame bytes (iscontinue 1 on all but the last), each frame in one
        /// Write, keyed with the UTC epoch second as the client does.</summary>
        public static void Write(Stream s, ushort tran, byte[] data)
        {
            var k = BitConverter.GetBytes((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds);
            for (int off = 0; off < data.Length; off += MaxFrame)
            {
                int n = Math.Min(MaxFrame, data.Length - off);
                var f = new byte[12 + n];
                BitConverter.GetBytes(tran).CopyTo(f, 0);
                BitConverter.GetBytes((ushort)n).CopyTo(f, 2);
                f[4] = (byte)(off + n < data.Length ? 1 : 0);
                for (int i = 0; i < 8; i++) f[i] = (byte)(f[i] + k[i % 4]);
                k.CopyTo(f, 8);
                for (int i = 0; i < n; i++) f[12 + i] = (byte)(data[off + i] + k[i % 4]);
                s.Write(f, 0, f.Length);
            }
        }
    }
}
