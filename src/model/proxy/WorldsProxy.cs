/*
 * Keeps a string-keyed map of disabled entries; IsEnabled is true only while the map is empty,
 * whatever bool values it holds.
 */
using System;
using System.Collections.Generic;

namespace Brirerix.model.proxy {
    public class WorldsProxy
    {
        public Dictionary<String, Boolean> Disabled = new Dictionary<string, bool>();

        public bool IsEnabled
        {
            get { return Disabled.Count == 0; }
        }
    }
}
