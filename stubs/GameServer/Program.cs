// The game server stand-in's start.
//   --build-configure SOURCE.json FOLDER   writes Configure.bytes and ConfigureVersion.txt made from SOURCE.json
using System;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 3 && args[0] == "--build-configure")
            {
                ConfigureBuilder.Write(args[1], args[2]);
                Console.WriteLine("wrote Configure.bytes and ConfigureVersion.txt to " + args[2]);
                return 0;
            }
            Console.Error.WriteLine("usage: GameServer --build-configure SOURCE.json FOLDER");
            return 2;
        }
    }
}
