// Stand-in for the CLZF2 LZF compression class (not served by any registry here), written from the LZF
// format: a control byte below 32 starts a run of ctrl+1 literal bytes; otherwise it is a back-reference
// of length (ctrl >> 5) + 2 (a length field of 7 adds the next byte) at offset ((ctrl & 0x1f) << 8) + next + 1.
using System;
using System.IO;

public static class CLZF2
{
    private const int HashBits = 14, MaxOffset = 1 << 13, MaxRef = 7 + 255 + 2, MaxLiteral = 32;

    public static byte[] Compress(byte[] input)
    {
        if (input == null) throw new ArgumentNullException(nameof(input));
        var output = new MemoryStream(input.Length / 2 + 16);
        var table = new int[1 << HashBits]; // position + 1 of the last 3-byte sequence with this hash, 0 = none
        int n = input.Length, ip = 0, literalStart = 0;
        while (ip + 2 < n)
        {
            int h = Hash(input, ip);
            int candidate = table[h] - 1;
            table[h] = ip + 1;
            int offset = ip - candidate - 1;
            if (candidate < 0 || offset >= MaxOffset || input[candidate] != input[ip]
                || input[candidate + 1] != input[ip + 1] || input[candidate + 2] != input[ip + 2])
            {
                ip++;
                continue;
            }
            WriteLiterals(output, input, literalStart, ip);
            int max = Math.Min(MaxRef, n - ip), len = 3;
            while (len < max && input[candidate + len] == input[ip + len]) len++;
            int code = len - 2;
            if (code < 7) output.WriteByte((byte)((code << 5) | (offset >> 8)));
            else
            {
                output.WriteByte((byte)((7 << 5) | (offset >> 8)));
                output.WriteByte((byte)(code - 7));
            }
            output.WriteByte((byte)offset);
            for (int i = ip + 1; i < ip + len && i + 2 < n; i++) table[Hash(input, i)] = i + 1;
            ip += len;
            literalStart = ip;
        }
        WriteLiterals(output, input, literalStart, n);
        return output.ToArray();
    }

    public static byte[] Decompress(byte[] input)
    {
        if (input == null) throw new ArgumentNullException(nameof(input));
        byte[] output = new byte[Math.Max(64, input.Length * 2)];
        int ip = 0, op = 0;
        while (ip < input.Length)
        {
            int ctrl = input[ip++];
            if (ctrl < 32)
            {
                int count = ctrl + 1;
                if (ip + count > input.Length) throw new InvalidDataException("LZF data ends inside a literal run");
                Ensure(ref output, op + count);
                Buffer.BlockCopy(input, ip, output, op, count);
                ip += count;
                op += count;
                continue;
            }
            int len = ctrl >> 5;
            if (len == 7)
            {
                if (ip >= input.Length) throw new InvalidDataException("LZF data ends inside a back-reference");
                len += input[ip++];
            }
            if (ip >= input.Length) throw new InvalidDataException("LZF data ends inside a back-reference");
            int from = op - (((ctrl & 0x1f) << 8) + input[ip++] + 1);
            if (from < 0) throw new InvalidDataException("LZF back-reference points before the start");
            len += 2;
            Ensure(ref output, op + len);
            for (int i = 0; i < len; i++) output[op++] = output[from++]; // may overlap: byte by byte
        }
        Array.Resize(ref output, op);
        return output;
    }

    private static int Hash(byte[] b, int i)
    {
        int v = (b[i] << 16) | (b[i + 1] << 8) | b[i + 2];
        return (int)(((uint)v * 2654435761u) >> (32 - HashBits));
    }

    private static void WriteLiterals(MemoryStream output, byte[] input, int start, int end)
    {
        while (start < end)
        {
            int count = Math.Min(MaxLiteral, end - start);
            output.WriteByte((byte)(count - 1));
            output.Write(input, start, count);
            start += count;
        }
    }

    private static void Ensure(ref byte[] buffer, int size)
    {
        if (size > buffer.Length) Array.Resize(ref buffer, Math.Max(size, buffer.Length * 2));
    }
}
