/*
 * Declares the COM interface of the MultiTerm application, with only the ServerRepository getter
 * at dispatch id 2. The Guid together with TypeIdentifier lets the runtime treat it as equivalent
 * to the interop assembly's interface.
 */
namespace Sdl.MultiTerm.TMO.Interop
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("CACFF5D6-C449-464A-88A0-2F2D849A0AE3")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IApplication
    {
        [System.Runtime.InteropServices.DispId(2)]
        TermbaseRepository ServerRepository { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(2)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
        
    }
}
