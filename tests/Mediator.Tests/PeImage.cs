/*
 * Builds a 1 KB PE image by hand. e_lfanew points at 0x40, where the PE signature, a COFF header
 * with one section and the machine type, and the optional header follow. The optional header's
 * import directory points at RVA 0x1000. The single section maps that RVA to file offset 0x200,
 * where the import descriptors sit, and the DLL names are packed from 0x300.
 */
using System;
using System.IO;
using System.Text;

namespace Mediator.Tests
{
    /// <summary>
    /// Writes a small Windows executable: DOS and PE headers, one section and an import table
    /// naming the given DLLs.
    /// </summary>
    public static class PeImage
    {
        public static string Write(string path, bool is64Bit, params string[] modules)
        {
            // All 0x400 bytes start at zero. The zero bytes after the last descriptor end the
            // import list, and the zero after each copied name terminates that name.
            byte[] image = new byte[0x400];
            image[0] = (byte)'M';
            image[1] = (byte)'Z';
            Put(image, 0x3C, 0x40, 4);
            Put(image, 0x40, 0x4550, 4);
            Put(image, 0x44, is64Bit ? 0x8664 : 0x014c, 2);
            Put(image, 0x46, 1, 2);
            int optionalSize = is64Bit ? 240 : 224;
            Put(image, 0x54, optionalSize, 2);
            Put(image, 0x58, is64Bit ? 0x20b : 0x10b, 2);
            // This is the second data directory, the import table, at 96 or 112 bytes into the
            // optional header, which starts at 0x58.
            Put(image, 0x58 + (is64Bit ? 112 : 96) + 8, 0x1000, 4);
            int section = 0x58 + optionalSize;
            // The section header fields from +8 are virtual size, virtual address 0x1000, raw size
            // and raw pointer 0x200, so RVA 0x1000 + n maps to file offset 0x200 + n.
            Put(image, section + 8, 0x200, 4);
            Put(image, section + 12, 0x1000, 4);
            Put(image, section + 16, 0x200, 4);
            Put(image, section + 20, 0x200, 4);
            int name = 0x300;
            for (int i = 0; i < modules.Length; i++)
            {
                // The name RVA goes at +12 of descriptor i; the first name, at offset 0x300, gets
                // RVA 0x1000 + 0x300 - 0x200 = 0x1100.
                Put(image, 0x200 + i * 20 + 12, 0x1000 + name - 0x200, 4);
                Encoding.ASCII.GetBytes(modules[i]).CopyTo(image, name);
                name += modules[i].Length + 1;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, image);
            return path;
        }

        private static void Put(byte[] image, int offset, int value, int size)
        {
            // Writes little-endian: byte i takes bits 8i to 8i+7 of value.
            for (int i = 0; i < size; i++)
                image[offset + i] = (byte)(value >> (8 * i));
        }
    }
}
