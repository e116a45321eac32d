using System;
using System.Runtime.InteropServices;

namespace RalvaTra
{
    /// <summary>
    /// Runs Ghostscript in this process through its C API. Under Mono, app.config maps
    /// gsdll64.dll to Debian's libgs.so.10.
    /// </summary>
    public static class GhostScript64
    {
        [DllImport("gsdll64.dll", EntryPoint = "gsapi_new_instance")]
        private static extern int CreateAPIInstance(out IntPtr pinstance, IntPtr caller_handle);

        [DllImport("gsdll64.dll", EntryPoint = "gsapi_init_with_args")]
        private static extern int InitAPI(IntPtr instance, int argc, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[] argv);

        [DllImport("gsdll64.dll", EntryPoint = "gsapi_exit")]
        private static extern int ExitAPI(IntPtr instance);

        [DllImport("gsdll64.dll", EntryPoint = "gsapi_delete_instance")]
        private static extern void DeleteAPIInstance(IntPtr instance);

        /// <summary>
        /// Runs Ghostscript with these arguments. Throws ExternalException with Ghostscript's
        /// error code when it fails.
        /// </summary>
        public static void CallAPI(string[] args)
        {
            IntPtr instance;
            int result = CreateAPIInstance(out instance, IntPtr.Zero);
            if (result < 0)
            {
                throw new ExternalException("Ghostscript could not be started.", result);
            }
            try
            {
                // Ghostscript reads argv[0] as the program's name.
                string[] argv = new string[args.Length + 1];
                argv[0] = "gs";
                args.CopyTo(argv, 1);
                result = InitAPI(instance, argv.Length, argv);
                int exitResult = ExitAPI(instance);
                if (result == 0)
                {
                    result = exitResult;
                }
                if (result < 0)
                {
                    throw new ExternalException("Ghostscript failed.", result);
                }
            }
            finally
            {
                DeleteAPIInstance(instance);
            }
        }
    }
}
