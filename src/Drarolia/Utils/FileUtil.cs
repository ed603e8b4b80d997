/*
 * Writes a list of text lines to a binary file wrapped in fixed control bytes, and reads such a
 * file back into the Unity log. WriteDefaultValues opens the file with FileMode.Create, so an
 * existing file is overwritten. It emits a three-byte header, each line followed by CR LF, and a
 * four-byte trailer. DisplayValues reads the whole file and maps each byte to one char.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;

namespace Drarolia.Utils
{
    public class FileUtil
    {
               
        public static void WriteDefaultValues(List<string> contents, string filePath)
        {
            using (BinaryWriter writer =
                    new BinaryWriter(File.Open(filePath, FileMode.Create)))
            {
                writer.Write((byte)0x1b);    // font
                writer.Write((byte)0x21);    //selecting font B
                writer.Write((byte)0x01);      //font b

                // An empty list writes only the header and trailer.
                for (int j = 0; j < contents.Count; j++)
                {
                    if (j == contents.Count - 1)
                    {
                        // An empty last string makes contents[j][0] throw. When the last line
                        // starts with 'A', only CR LF is written and the loop ends, so that line's
                        // own text never reaches the file.
                        if ((byte)(contents[j][0]) == 'A')
                        {
                            writer.Write((byte)0x0d);//CR _Carriage Return
                            writer.Write((byte)0x0a);//LR _ Line Feed
                            break;
                        }
                        else
                        {
                            // Otherwise a fixed run of sixteen bytes goes before the last line's
                            // text.
                            writer.Write((byte)0x1d);
                            writer.Write((byte)0x48);
                            writer.Write((byte)0x02);
                            writer.Write((byte)0x1d);
                            writer.Write((byte)0x66);
                            writer.Write((byte)0x00);
                            writer.Write((byte)0x1d);
                            writer.Write((byte)0x77);
                            writer.Write((byte)0x02);
                            writer.Write((byte)0x1d);
                            writer.Write((byte)0x68);
                            writer.Write((byte)0x38);
                            writer.Write((byte)0x1d);
                            writer.Write((byte)0x6b);
                            writer.Write((byte)0x45);
                            writer.Write((byte)0x0e);
                        }
                    }
                    for (int i = 0; i < contents[j].Length; i++)
                    {
                        // The cast keeps only the low eight bits of each char, so U+00E9 is
                        // written as 0xE9 and U+0141 as 0x41.
                        writer.Write((byte)(contents[j][i]));
                    }
                    writer.Write((byte)0x0d);//CR _Carriage Return
                    writer.Write((byte)0x0a);//LR _ Line Feed
                }
                // The trailer is written after the loop, including when the 'A' case breaks out
                // early.
                writer.Write((byte)0x1d);
                writer.Write((byte)0x56);
                writer.Write((byte)0x42);
                writer.Write((byte)0x20);

                writer.Close();
            }
        }


        public static void DisplayValues(string filePath)
        {
            string strValues = "";
            if (File.Exists(filePath))
            {
                using (BinaryReader reader =
                new BinaryReader(File.Open(filePath, FileMode.Open)))
                {
                    // The whole file is read in one call, and each byte becomes the char with the
                    // same code, so 0x41 becomes 'A'. A missing file logs nothing.
                    foreach (byte b in reader.ReadBytes((int)reader.BaseStream.Length))
                    {
                        strValues += (char)b;
                    }
                }
                UnityEngine.Debug.Log(strValues + "-----------------@@@@@@@@@@@@@@@@@@@@---------------------");
            }
        }

    }
}
