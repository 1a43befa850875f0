// An example of the library's use: encrypts or decrypts the text given on the command line.
using System;
using DesLibrary;

if (args.Length == 2 && args[0] == "encode")
    Console.WriteLine(new Des().Des3EncodeCBC(args[1]));
else if (args.Length == 2 && args[0] == "decode")
    Console.WriteLine(new Des().Des3DecodeCBC(args[1]));
else
    Console.WriteLine("usage: encode TEXT | decode BASE64");
