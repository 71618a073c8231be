/*
 * Declares opaque [NativeCppClass] types in rensato and rensato.tag, most of them 16 bytes, plus
 * the status and option enums of rensato.rxw. promptStatus and retcode hold the same seven numbers
 * under different names, and five of those numbers also appear in PromptStatus in the editor-input
 * code.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace rensato
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ipFactory
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct ipRxEnt
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct ipRxInternalReference
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct ipRxSelectionSet
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct ipRxTag
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct ipRxTagReference
    {
    }
}

namespace rensato.tag
{
    /// <summary>
    /// attachInfo reserves 304 bytes, while deleteInfo reserves one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 304)]
    [NativeCppClass]
    internal struct attachInfo
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct deleteInfo
    {
    }
}

namespace rensato.rxw
{
    /// <summary>
    /// kNormal is 0 and every other member is negative, so a sign test tells kNormal apart from the
    /// rest. MoveJig's sampler always returns kNormal.
    /// </summary>
    public enum dragStatus
    {
        kNoChange = -6,
        kCancel = -4,
        kOther = -3,
        kGeneralfailure = -2,
        kNull = -1,
        kNormal = 0
    }

    public enum promptStatus
    {
        RTNORM = 5100,
        RTNONE = 5000,
        RTERROR = -5001,
        RTCAN = -5002,
        /// <summary>
        /// RTREJ (-5003) and RTFAIL (-5004) have no PromptStatus name, so a (PromptStatus) cast of
        /// either gives an unnamed value that prints as its number.
        /// </summary>
        RTREJ = -5003,
        RTFAIL = -5004,
        RTKWORD = -5005
    }

    /// <summary>
    /// Member for member, retcode carries the same numbers as promptStatus, so a cast between them
    /// maps, for example, IP_KWORD to RTKWORD.
    /// </summary>
    public enum retcode
    {
        IP_NORM = 5100,
        IP_NONE = 5000,
        IP_ERROR = -5001,
        IP_CAN = -5002,
        IP_REJ = -5003,
        IP_FAIL = -5004,
        IP_KWORD = -5005
    }

    public enum areaScaleType
    {
        rxAreaConstant = 0,
        rxAreaScaled = 1
    }

    public enum tagVisibleEunm
    {
        rxOFF = 0,
        rxON = 1
    }

    /// <summary>
    /// No member is 0, so default(drawElemType) holds an unnamed value.
    /// </summary>
    public enum drawElemType
    {
        rxElem1 = 1,
        rxElem2 = 2,
        rxElem3 = 3,
        rxElem4 = 4,
        rxElem5 = 5,
        rxElem6 = 6,
        rxElem7 = 7,
        rxElem8 = 8,
        rxElem9 = 9
    }
}
