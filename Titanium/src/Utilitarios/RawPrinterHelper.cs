using System;
using System.Runtime.InteropServices;
using System.IO;

namespace Titanium.Utilitarios
{
    ///	<summary>
    ///	This	class	provides	the	Print	Job	functions	for	RAW	data
    ///	send to	the	specified printer
    ///	</summary>
    public class RawPrinterHelper
    {
        #region Declaracoes

        // Structure and	API	declarions:
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
        public class DOCINFOA
        {
            /// <summary>
            /// The three string fields are marshalled as ANSI char pointers in this order, matching
            /// the level-1 document-info layout that StartDocPrinter reads.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDocName;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pOutputFile;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDataType;
        }

        #endregion
        #region Funcoes de acesso API

        /// <summary>
        /// ExactSpelling binds exactly the ANSI export named in EntryPoint, so the marshaller never
        /// looks for another suffix; the printer name is converted to the ANSI code page.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint="OpenPrinterA",
            SetLastError=true, CharSet=CharSet.Ansi,
            ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)]string szPrinter, out IntPtr hPrinter, IntPtr pd);

        [DllImport("winspool.Drv", EntryPoint="ClosePrinter",
            SetLastError=true, ExactSpelling=true,
            CallingConvention=CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// Level 1 tells the spooler that di has the three-field DOCINFOA shape declared above.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint="StartDocPrinterA",
            SetLastError=true, CharSet=CharSet.Ansi,
            ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

        [DllImport("winspool.Drv", EntryPoint="EndDocPrinter",
            SetLastError=true, ExactSpelling=true,
            CallingConvention=CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint="StartPagePrinter",
            SetLastError=true, ExactSpelling=true,
            CallingConvention=CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint="EndPagePrinter",
            SetLastError=true, ExactSpelling=true,
            CallingConvention=CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);

        /// <summary>
        /// WritePrinter reads dwCount bytes starting at pBytes, so the caller must keep that
        /// unmanaged buffer allocated until the call returns.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint="WritePrinter",
            SetLastError=true, ExactSpelling=true,
            CallingConvention=CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount, out Int32 dwWritten);

        #endregion
        #region Envio

        // SendBytesToPrinter()
        // When the	function is	given a	printer	name	and	an unmanaged array
        // of	bytes, the function	sends those	bytes to the	print	queue.
        // Returns true	on success,	false on failure.
        public static bool SendBytesToPrinter( string szPrinterName, IntPtr pBytes, Int32 dwCount )
        {
            // dwWritten receives the byte count the spooler accepted; success is judged only from
            // the returned bool.
            Int32	dwError	=	0,	dwWritten	=	0;
            IntPtr hPrinter	=	new	IntPtr(0);
            DOCINFOA di	=	new	DOCINFOA();
            bool bSuccess	=	false;	// Assume failure	unless	you specifically	succeed.

            // This name is what the print queue lists for every job sent through this helper.
            di.pDocName	=	"My	C#.NET RAW Document";
            // RAW makes the spooler hand the bytes to the device unchanged, so printer command
            // sequences reach it as written.
            di.pDataType =	"RAW";
            // O	que	recebe as strings	pode precisar ser	normalizado	em alguns
            // casos .Net, a string	precisa	ser	ANSI e passada como	Unicode.
            // Se nao funcionar , tem que	Normalizar.

            // Open	the	printer.
            if ( OpenPrinter(szPrinterName.Normalize(), out	hPrinter, IntPtr.Zero) )
            {
                // Start	a document.
                if ( StartDocPrinter(hPrinter, 1,	di) )
                {
                    // Start a page.
                    if ( StartPagePrinter(hPrinter) )
                    {
                        // Write	your bytes.
                        bSuccess = WritePrinter(hPrinter, pBytes,	dwCount, out dwWritten);
                        // Each End or Close call runs only when its matching Start or Open
                        // succeeded, and they unwind in reverse order: page, then document, then
                        // handle.
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                // The handle is closed even when StartDocPrinter or StartPagePrinter failed, so no
                // printer handle is left open.
                ClosePrinter(hPrinter);
            }
            // If you did	not	succeed,	GetLastError may give	more information
            // about why	not.
            if ( bSuccess	==	false )
            {
                // Must be read before any other SetLastError P/Invoke runs, because the next one
                // overwrites the stored error.
                dwError = Marshal.GetLastWin32Error();
            }
            return	bSuccess;
        }

        /// <summary>
        /// Reads the whole file into memory and sends it as a single RAW job. FileMode.Open throws
        /// if the file does not exist.
        /// </summary>
        public static bool SendFileToPrinter( string szPrinterName, string szFileName )
        {
            // Open	the	file.
            FileStream fs	=	new	FileStream(szFileName, FileMode.Open);
            // Create	a BinaryReader on the file.
            BinaryReader br = new BinaryReader(fs);
            Byte[] bytes = new Byte[fs.Length];
            bool success = false;
            // Unmanaged pointer.
            IntPtr ptrUnmanagedBytes = new IntPtr(0);
            // Convert.ToInt32 throws OverflowException for files larger than int.MaxValue bytes,
            // because WritePrinter takes a 32-bit count.
            int nLength	=	Convert.ToInt32(fs.Length);
            // Read	contents of	the	file into	the	array.
            bytes	= br.ReadBytes(	nLength	);
            // Closing the reader also closes the FileStream it wraps.
            br.Close();
            // Allocate	some unmanaged memory for those bytes.
            ptrUnmanagedBytes	=	Marshal.AllocCoTaskMem(nLength);
            // Copy	the	managed	byte array	into unmanaged memory.
            Marshal.Copy(bytes,	0, ptrUnmanagedBytes, nLength);
            // Send	the	unmanaged bytes	to the printer.
            success	=	SendBytesToPrinter(	szPrinterName, ptrUnmanagedBytes, nLength );
            // Free the unmanaged memory that you allocated earlier.
            Marshal.FreeCoTaskMem(ptrUnmanagedBytes);
            return success;
        }
        /// <summary>
        /// StringToCoTaskMemAnsi encodes with the system ANSI code page. The count sent is the
        /// character count, so the whole string is sent only when every character encodes to one
        /// byte.
        /// </summary>
        public static bool SendStringToPrinter(	string szPrinterName, string szString )
        {
            IntPtr unmanagedBytes = new	IntPtr(0);
            int nLength = szString.Length;
            // Allocate	some unmanaged memory for those bytes.
            unmanagedBytes = Marshal.StringToCoTaskMemAnsi(szString);
            // Send	the	unmanaged bytes	to the printer.
            bool success = SendBytesToPrinter(szPrinterName, unmanagedBytes, nLength);
            // Free	the	unmanaged memory that you allocated	earlier.
            Marshal.FreeCoTaskMem(unmanagedBytes);
            return success;
        }
        #endregion
    }


}
