// Stand-in for the device: plays its bootloader on standard input and output, as frmFirmware
// speaks to it over the serial line (socat joins this program to a pseudo-terminal). It checks
// each block, answers OK06 / OK04 / !EX, writes the images it receives (IAP.bin after KP,
// APP.bin after KA) into the folder named by its argument, and logs each message on stderr.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace IxneZa.Stubs
{
    static class Device
    {
        static Stream input = Console.OpenStandardInput();
        static Stream output = Console.OpenStandardOutput();

        static void Main(string[] args)
        {
            string folder = args[0];
            string image = null;
            List<byte> received = new List<byte>();
            int next = 1;
            int b;
            while ((b = input.ReadByte()) != -1)
            {
                if (b == '>')
                {
                    Console.Error.WriteLine("> upgrade mode");
                }
                else if (b == 'K')
                {
                    int kind = input.ReadByte();
                    if (kind != 'P' && kind != 'A')
                    {
                        Answer("!EX");
                        continue;
                    }
                    image = kind == 'P' ? "IAP.bin" : "APP.bin";
                    received.Clear();
                    next = 1;
                    Console.Error.WriteLine("K" + (char)kind);
                    Answer("!K" + (char)kind);
                    Thread.Sleep(300);
                    Answer(((char)kind).ToString());
                }
                else if (b == 0x01 && image != null)
                {
                    byte[] head = Read(6);
                    int number = Number(head, 0);
                    byte[] data = Read(Number(head, 4));
                    int sum = Number(Read(2), 0);
                    int expected = 0;
                    foreach (byte d in data)
                    {
                        expected += d;
                    }
                    Console.Error.WriteLine("block " + number + ", " + data.Length + " bytes");
                    if (number == next && Number(head, 2) == 65535 - number && sum == (expected & 0xFFFF))
                    {
                        received.AddRange(data);
                        next++;
                        Answer("OK06");
                    }
                    else
                    {
                        Answer("!EX");
                    }
                }
                else if (b == 0x04 && image != null)
                {
                    File.WriteAllBytes(Path.Combine(folder, image), received.ToArray());
                    Console.Error.WriteLine("EOT: " + image + ", " + received.Count + " bytes");
                    image = null;
                    Answer("OK04");
                }
                else
                {
                    Answer("!EX");
                }
            }
        }

        static byte[] Read(int count)
        {
            byte[] buffer = new byte[count];
            for (int done = 0, n; done < count; done += n)
            {
                if ((n = input.Read(buffer, done, count - done)) == 0)
                {
                    throw new EndOfStreamException();
                }
            }
            return buffer;
        }

        static int Number(byte[] buffer, int offset)
        {
            return buffer[offset] << 8 | buffer[offset + 1];
        }

        static void Answer(string message)
        {
            Console.Error.WriteLine("  answer " + message);
            byte[] bytes = Encoding.ASCII.GetBytes(message);
            output.Write(bytes, 0, bytes.Length);
            output.Flush();
        }
    }
}
