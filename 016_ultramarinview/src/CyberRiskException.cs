using System;

namespace ultramarinview
{
    /// <summary>
    /// An invoice that carries an attachment whose file type is a security risk (error 610 for an
    /// XRechnung, 620 for a CEN invoice in a PDF). The message is shown instead of the invoice.
    /// </summary>
    public class CyberRiskException : Exception
    {
        private readonly int m_iUltramarinViewerErrorCode;

        public CyberRiskException(int p_iErrorCode, string p_Message) : base(p_Message)
        {
            m_iUltramarinViewerErrorCode = p_iErrorCode;
        }

        public int getUltramarinViewerErrorCode()
        {
            return m_iUltramarinViewerErrorCode;
        }
    }
}
