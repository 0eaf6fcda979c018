using System;
using System.Collections;
using System.Data.Odbc;
using System.Text;
using System.Runtime.InteropServices;

namespace odbc2app
{
    /// <summary>
    /// Maps each ODBC data source name to "name (description)", read once when the object is built.
    /// </summary>
    public class DSN
    {
        #region ODBC Functions
        private const Int64 SQL_SUCCESS = 0;
        private const Int64 SQL_ERROR = -1;
        private const Int64 SQL_NO_DATA = 100;
        private const short SQL_FETCH_NEXT = 1;
        private Hashtable _DSNs = new Hashtable();

        [DllImport("ODBC32.DLL", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true,
        CallingConvention = CallingConvention.StdCall)]
        public static extern short SQLDataSources(IntPtr EnvironmentHandle, short Direction,
        StringBuilder ServerName, short BufferLength1, ref short NameLength1Ptr, StringBuilder Description,
        short BufferLength2, ref short NameLength2Ptr);

        [DllImport("ODBC32.DLL", CharSet = CharSet.Ansi, SetLastError = true,
        ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int SQLAllocEnv(ref IntPtr env);

        [DllImport("ODBC32.DLL", CharSet = CharSet.Ansi, SetLastError = true,
        ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int SQLFreeEnv(IntPtr hEnv);
        #endregion

        public DSN()
        {
            // The list is filled only here; a DSN added later needs a new instance.
            GetDSNs();
        }

        private void GetDSNs()
        {
            Int64 ret;
            short DSNLength = 0, DescriptionLength = 0;
            StringBuilder DSN, Description;
            string Result;
            IntPtr EnviromentHandle = IntPtr.Zero;

            _DSNs.Clear();

            // Allocate an environment handle
            if (SQLAllocEnv(ref EnviromentHandle) != SQL_ERROR)
            {

                do  // Loop around and get all DSNs until we get back an error
                {
                    // Ensure our string buffers are clean and ready to be filled by the SQLDataSources() function
                    // NOTE: If these are not cleared, we end up getting half of one string and half of another as the
                    // method fills the buffer with its result text.  For a work around, we clear them each time.
                    DSN = new StringBuilder(1024);
                    // Fresh buffers each pass keep text from the previous DSN out of this one.
                    Description = new StringBuilder(1024);

                    // Grab the name of first DSN loaded into our string builders
                    ret = SQLDataSources(EnviromentHandle, SQL_FETCH_NEXT, DSN, 1024, ref DSNLength, Description, 1024, ref DescriptionLength);

                    // If we are able to grab a DSN name, attach it to the result text
                    if (DSN != null && ret != SQL_NO_DATA && ret != SQL_ERROR)
                    {
                        // Trims the builder to the length the driver manager reported, dropping
                        // anything past the name.
                        DSN.Length = DSNLength;
                        Result = DSN.ToString();
                        // Skips a name that came back as 1024 spaces; only a non-empty, non-blank
                        // name becomes a key.
                        if (Result.Length > 0 && Result != new String(' ', 1024))
                        {
                            Description.Length = DescriptionLength;
                            // A name returned twice (a user and a system DSN) is listed once,
                            // with the first entry, which is the one a connection uses.
                            if (!_DSNs.ContainsKey(Result))
                                _DSNs.Add(Result, Result + " (" + Description + ")");
                        }
                    }
                } while (ret == SQL_SUCCESS);

                // Free our handle to the ODBC Environment so that we can make room in memory easier for
                // other processes.
                SQLFreeEnv(EnviromentHandle);
            }
        }

        public Hashtable DSNs
        {
            get { return _DSNs; }
        }
    }
}
