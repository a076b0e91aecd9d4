using System;

namespace GalviDex
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
        }
    }
}
