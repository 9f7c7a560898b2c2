// Stand-in for the converters of the PajooheshConvert library, which turn a Dana program's data
// files into the work database. Their data-file format is not part of this project, so these
// keep the settings that the wizard gives them and report, through the library's own exception,
// that the conversion is not available here.
using System;
using System.Collections;
using System.Windows.Forms;

namespace PajooheshConvert
{
    public class ConvertFromDos
    {
        public string SchlPath { get; set; }
        public string ServerName { get; set; }
        public string DataBaseName { get; set; }
        public ProgressForm ProgressControl { get; set; }
        public AdvanceProgressForm AdvanceProgressControl { get; set; }

        public void ConvertData()
        {
            throw new ConvertFromDosException("تبدیل فایل های دانا انجام نشد", new NotSupportedException("The Dana data-file converter is not part of this build: " + SchlPath));
        }

        public void ContinueConvert()
        {
            ConvertData();
        }
    }

    public class RahnamaeeConvertFromDos : ConvertFromDos
    {
    }

    public class DabestanConvertFromDos : ConvertFromDos
    {
    }

    /// <summary>A conversion that cannot go on.</summary>
    public class ConvertFromDosException : Exception
    {
        public ConvertFromDosException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>A conversion that found errors in the data files; it may be continued.</summary>
    public class ConvertFromDosErrorsException : Exception
    {
        public ConvertFromDosErrorsException(IEnumerable errors)
        {
            Errors = errors;
        }

        public IEnumerable Errors { get; private set; }
    }

    /// <summary>The converter's progress window.</summary>
    public class ProgressForm : Form
    {
    }

    /// <summary>The converter's detailed progress window.</summary>
    public class AdvanceProgressForm : Form
    {
    }
}
