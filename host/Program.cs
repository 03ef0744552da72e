// The start: does the engine's part, with commands typed or piped in, one a line.
// Settings: --prefs FILE (where saved progress is kept), --build TYPE (the build's type).
using System;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefs = "player.prefs.json";
            eEXTERNAL_Build_Type build = eEXTERNAL_Build_Type.Free;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--prefs") prefs = args[i + 1];
                if (args[i] == "--build") build = (eEXTERNAL_Build_Type)Enum.Parse(typeof(eEXTERNAL_Build_Type), args[i + 1]);
            }
            Game.Start(prefs, build);
            Console.WriteLine("commands: " + Game.Commands);
            Console.WriteLine(Game.Describe());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                if (!Game.Run(line)) break;
            }
        }
    }
}
