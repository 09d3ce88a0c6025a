using System;

// the drawing library under Mono (libgdiplus with pango) is not safe to use from two threads at once
// the library keeps its calendar and settings in statics, as a one-threaded program does
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>
    /// The library reads its data files from the current directory, as its program does.
    /// </summary>
    public abstract class LibraryTest
    {
        protected LibraryTest()
        {
            // Reset before each test, because some tests move the process-wide current directory.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        protected static int civil(int day, int month, int year)
        {
            // The library's day number of a Gregorian date.
            return new HebrewDate.Loasi.dateLoasi(day, month, year).days;
        }
    }
}
