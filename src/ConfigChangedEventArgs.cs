/*
 * Event arguments that carry no data beyond the base EventArgs.
 */
using System;

namespace Nortemex
{
    public class ConfigChangedEventArgs : EventArgs
    {
        public ConfigChangedEventArgs() { }
    }
}
