/*
 * Reads a Windows executable: the machine type from its COFF header and the names of the DLLs
 * in its import table. A file that is no PE image throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Mediator
{
    public class PEInfo
    {
        public enum BinaryType : ushort
        {
            IMAGE_FILE_MACHINE_I386 = 0x014c,
            IMAGE_FILE_MACHINE_AMD64 = 0x8664
        }

        public BinaryType Type;
        public List<string> Modules = new List<string>();

        public PEInfo(string path)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                if (reader.ReadUInt16() != 0x5A4D)
                    throw new BadImageFormatException("The file is no Windows executable.");
                reader.BaseStream.Position = 0x3C;
                reader.BaseStream.Position = reader.ReadInt32();
                if (reader.ReadUInt32() != 0x00004550)
                    throw new BadImageFormatException("The file has no PE signature.");
                Type = (BinaryType)reader.ReadUInt16();
                int sections = reader.ReadUInt16();
                reader.BaseStream.Position += 12;
                int optionalSize = reader.ReadUInt16();
                reader.BaseStream.Position += 2;
                long optional = reader.BaseStream.Position;
                // The import table is the second data directory; the directories start at 96 in
                // a PE32 optional header and at 112 in a PE32+ one.
                bool pe32Plus = reader.ReadUInt16() == 0x20b;
                reader.BaseStream.Position = optional + (pe32Plus ? 112 : 96) + 8;
                uint importRva = reader.ReadUInt32();
                long sectionTable = optional + optionalSize;
                uint[][] table = new uint[sections][];
                for (int i = 0; i < sections; i++)
                {
                    reader.BaseStream.Position = sectionTable + i * 40 + 8;
                    table[i] = new uint[] { reader.ReadUInt32(), reader.ReadUInt32(), reader.ReadUInt32(), reader.ReadUInt32() };
                }
                if (importRva == 0)
                    return;
                for (long descriptor = ToOffset(table, importRva); ; descriptor += 20)
                {
                    reader.BaseStream.Position = descriptor + 12;
                    uint nameRva = reader.ReadUInt32();
                    if (nameRva == 0)
                        break;
                    reader.BaseStream.Position = ToOffset(table, nameRva);
                    StringBuilder name = new StringBuilder();
                    for (byte b = reader.ReadByte(); b != 0; b = reader.ReadByte())
                        name.Append((char)b);
                    Modules.Add(name.ToString());
                }
            }
        }

        /// <summary>
        /// Maps an RVA to a file offset through the section that holds it; each section row is
        /// VirtualSize, VirtualAddress, SizeOfRawData, PointerToRawData.
        /// </summary>
        private static long ToOffset(uint[][] table, uint rva)
        {
            foreach (uint[] section in table)
                if (rva >= section[1] && rva < section[1] + Math.Max(section[0], section[2]))
                    return rva - section[1] + section[3];
            throw new BadImageFormatException("An RVA lies outside every section.");
        }
    }
}
