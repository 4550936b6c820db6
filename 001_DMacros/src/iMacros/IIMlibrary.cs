using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


//Status returned from iMacros
namespace iMacros
{
    /// <summary>
    /// Only sOk is positive, and MacroRunner treats every other value as failure.
    /// </summary>
    public enum Status : int
    {
        sOk = 1, //Script finished succesfully
        sFail = -1, //Script finished with error
        sNotCompleted = -2, //Wrong Parameter or wrong command
        sTimeout = -3, //Timeout
        sNotStarted = -4, //Script is not started. May occours when iimPlay(...), iimPlayCode(...), or iimDisplay(...) wasn't called
        sWrongPath = -5, //Specified path isn't accessible.
        sSystemLockedNoDesktop = -10, //Microsoft Windows is locked
        /// <summary>
        /// This value is reported even though the script keeps executing, yet RunMacro still
        /// returns false for it.
        /// </summary>
        sInternalVariable = -11, //Script tried to set to a read-only var (WARNING: it does not stop executing)
        sInternal = -20, //Internal iMAcros->TCore error. Tell about it to support forum.
        sMacroError = -100, //One of macro error occurs : "syntax error", "bad parameter", "bad URL" etc.
        sRunnerNotReachable = -6, //iMAcros Browser is not responding
        sInstancesCountLimitReached = -7, //(For Enterprise version) Instances count limit reached
        sProfileMissing = -8, //(For Enterprise version) Specified or default profile is missing
        sTCPInterfaceLoadFailed = -9 //(For Enterprise version) Cannot open TCP-interface
    }

    #region COM Interfaces

    //'--> supported on most of COM-enabled environments
    [ComImport, ComVisible(true), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDispatchable), Guid("A2DC9A28-D1C3-410E-991D-85C7299FF2DE")]
    public interface IApp
    {
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string iimGetLastError();

        /// <summary>
        /// MacroRunner calls this without an index and then splits the result on "[EXTRACT]".
        /// </summary>
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string iimGetLastExtract([Optional] int index);

        /// <summary>
        /// The default timeouts are in seconds: 30 to open, 600 to play and 10 to close.
        /// </summary>
        [DispId(1)]
        Status iimOpen([In, Optional, MarshalAs(UnmanagedType.Struct)] object commandLine, [In] bool openNewBrowser = true, [In] int timeout = 30);

        [DispId(2)]
        Status iimPlayCode([In, MarshalAs(UnmanagedType.BStr)] string code, [In] int timeout = 600);

        [DispId(6)]
        Status iimClose([In] int timeout = 10);
    }

    #endregion COM Interfaces

    #region CoClasses

    /// <summary>
    /// The CoClass attribute lets "new App()" create an AppClass COM object.
    /// </summary>
    [ComImport, ComVisible(true), Guid("A2DC9A28-D1C3-410E-991D-85C7299FF2DE"), CoClass(typeof(AppClass))]
    public interface App : IApp
    {
    }

    [ComImport, Guid("E672F10A-DC22-4D20-B5CC-7E94A3DBDBF2"), ClassInterface(ClassInterfaceType.None)]
    public class AppClass : IApp
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string iimGetLastError();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string iimGetLastExtract([Optional] int index);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern Status iimOpen([In, Optional, MarshalAs(UnmanagedType.Struct)] object commandLine, [In, DefaultParameterValue(true)] bool openNewBrowser, [In, DefaultParameterValue(30)] int timeout);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern Status iimPlayCode([In, MarshalAs(UnmanagedType.BStr)] string code, [In, DefaultParameterValue(600)] int timeout);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern Status iimClose([In, DefaultParameterValue(10)] int timeout);
    }

    #endregion CoClasses
}
