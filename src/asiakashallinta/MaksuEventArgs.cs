/*
 * Event data that carries a single Maksusuoritus payment record to event handlers.
 */
using System;

namespace asiakashallinta
{
    public class MaksuEventArgs : EventArgs
    {

        public Maksusuoritus Suoritus;
    
    }
}
