// Stand-in for the bridge board as a program: starts the simulated board, prints its port name and
// answers the host until it is stopped (Ctrl+C).
using System;
using System.Threading;

namespace BridgeBoard
{
    class Program
    {
        static void Main()
        {
            var board = new Board();
            board.Start();
            Console.WriteLine(board.PortName);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
