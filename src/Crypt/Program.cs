/*
 * Starts Crypt by passing the command-line file arguments to SingleInstanceController and running
 * it.
 */
namespace Crypt
{
    using System;

    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            new SingleInstanceController(args).Run(args);
        }
    }
}
