/*
 * Declares an event-argument type that carries no data beyond what EventArgs provides.
 */
using System;

namespace GenericAdmin
{
    class UpdateEvent : EventArgs
    {
        public UpdateEvent()
        {
        }
    }
}
