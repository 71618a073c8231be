/*
 * Declares opaque native-sized structs, module startup-state enums and exceptions for module load
 * failures. It also holds one process-wide stack of EventHandlers. Handlers pushed with AddHandler
 * run in reverse order of registration when the app domain unloads or the process exits.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size fixes the struct to its native byte size while it has no managed fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HINSTANCE__
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeHandle
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LanguageSupport
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct PostRawDllMain
{
}

internal enum Progress
{
    NotStarted = 0,
    Started = 1,
    Finished = 2
}

internal enum __scrt_native_startup_state
{
    uninitialized = 0,
    initializing = 1,
    initialized = 2
}

[Serializable]
internal class ModuleLoadException : Exception
{
    public ModuleLoadException(string message) : base(message)
    {
    }

    public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
    {
    }
}

[Serializable]
internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
    public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
        : base(message, innerException)
    {
        NestedException = nestedException;
    }

    public Exception NestedException { get; set; }
}

internal class ModuleUninitializer : Stack
{
    /// <summary>
    /// Creating this static instance hooks the unload events, so handlers can only be registered
    /// once it exists.
    /// </summary>
    internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

    private ModuleUninitializer()
    {
        // Both events use the same handler; the first one empties the stack, so the second finds
        // nothing left to run.
        AppDomain.CurrentDomain.DomainUnload += SingletonDomainUnload;
        AppDomain.CurrentDomain.ProcessExit += SingletonDomainUnload;
    }

    internal void AddHandler(EventHandler handler)
    {
        lock (this)
            Push(handler);
    }

    private void SingletonDomainUnload(object source, EventArgs arguments)
    {
        lock (this)
        {
            // Pop takes the last handler pushed first, so cleanup runs in reverse order of
            // registration.
            while (Count != 0)
                ((EventHandler)Pop())(source, arguments);
        }
    }
}

namespace CrtImplementationDetails
{
    internal static class ThisModule
    {
    }
}
