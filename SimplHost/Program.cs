using System;

namespace SimplHost
{
    /// <summary>The start: loads the modules with the command line's parameters, then runs the commands read from standard input.</summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var program = new SimplProgram(args, Console.WriteLine);
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit") program.Execute(line);
        }
    }
}
