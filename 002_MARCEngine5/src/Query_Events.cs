using System;
using System.Runtime.InteropServices;

namespace MARCEngine5
{
    /// <summary>
    /// COM events interface named by Query's ComSourceInterfaces. Query raises no events, so it
    /// has no members.
    /// </summary>
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Query_Events
    {
    }
}
