using System;
using System.Collections.Concurrent;

namespace Brarenix.Mobile.Core.Bluetooth.Commands
{
    /// <summary>
    /// Commands waiting for their reader, a queue per address; <see cref="BleDeviceData.Execute"/> sends them.
    /// </summary>
    public static class BleCommandHelper
    {
        private static readonly ConcurrentDictionary<string, ConcurrentQueue<BleCommand>> Queues =
            new ConcurrentDictionary<string, ConcurrentQueue<BleCommand>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Queues the command for the reader at the address.
        /// </summary>
        public static void EnqueuCommandForDevice(string address, BleCommand command)
        {
            Queues.GetOrAdd(address, _ => new ConcurrentQueue<BleCommand>()).Enqueue(command);
        }

        /// <summary>
        /// Takes the oldest command queued for the address, if any.
        /// </summary>
        public static bool TryDequeueCommandForDevice(string address, out BleCommand command)
        {
            command = null;
            return Queues.TryGetValue(address, out var queue) && queue.TryDequeue(out command);
        }
    }
}
