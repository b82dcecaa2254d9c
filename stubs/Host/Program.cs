// Stands in for the phone: the console program that starts the app and reads the user's commands.
namespace Brarenix.Mobile.BTReader.Host
{
    using System;

    /// <summary>
    /// Starts the phone, prints its first screen, then runs the commands read from standard input
    /// until its end or quit.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The program's entry point.
        /// </summary>
        public static void Main()
        {
            var phone = new Phone();
            phone.Start();
            Console.Write(phone.Screen());
            while (true)
            {
                if (!Console.IsInputRedirected)
                {
                    Console.Write("> ");
                }

                var line = Console.ReadLine();
                if (line == null)
                {
                    return;
                }

                if (Console.IsInputRedirected)
                {
                    Console.WriteLine($"> {line}");
                }

                if (!phone.Execute(line))
                {
                    return;
                }
            }
        }
    }
}
