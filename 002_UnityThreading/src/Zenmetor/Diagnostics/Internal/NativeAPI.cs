/*
 * Binds a native abort function via P/Invoke; "__Internal" resolves against code statically linked
 * into the app.
 */
using System.Runtime.InteropServices;

namespace Zenmetor.Diagnostics.Internal
{
    public static class NativeAPI
    {
        private const string __importName = "__Internal";

        [DllImport(__importName, EntryPoint = "Zenmetor_Diagnostics_Abort")]
        public static extern void Zenmetor_Diagnostics_Abort();
    }
}
