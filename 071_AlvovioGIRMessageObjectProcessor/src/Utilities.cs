using System;
using System.Collections;

namespace Alvovio.GIR.MessageObjectProcessor.RunTimeException
{
    public static class Utilities
    {
        /// <summary>
        /// The drive letters from C: to Z: that no volume uses, in order, as "X:".
        /// </summary>
        public static ArrayList AvailableDrivesList
        {
            get
            {
                ArrayList used = new ArrayList();
                foreach (string drive in Environment.GetLogicalDrives())
                    used.Add(char.ToUpperInvariant(drive[0]));
                ArrayList free = new ArrayList();
                for (char letter = 'C'; letter <= 'Z'; letter++)
                {
                    if (!used.Contains(letter)) free.Add(letter + ":");
                }
                if (free.Count == 0) throw new OutOfDrivesException("No drive letter is free to mount a recovery point on.");
                return free;
            }
        }
    }
}
