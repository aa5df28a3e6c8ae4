/*
 * Declares the VirtualDevice class, which has no fields or methods.
 */
using log4net;

namespace QUADETOR.Communication
{
    public class VirtualDevice
    {
    }
}
