/*
 * Unpacks the number formats and the auto-fit flag from a command's parameters into read-only
 * properties for a format-change event.
 */
using System;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class NumberFormatChangedEventArgs: EventArgs
    {
        private bool m_autoFit;
        private string m_concFormat = string.Empty;
        private string m_cpsOrCountFormat = string.Empty;
        private string m_istdRatioFormat = string.Empty;
        
        public NumberFormatChangedEventArgs(ICommand cmd)
        {
            var props = cmd.GetParameters();
            // Only a five-parameter command fills the fields; any other count leaves all three
            // formats empty and AutoFit false, and the first parameter is never read.
            if (props.Length == 5)
            {
                m_concFormat = props[1] == null ? string.Empty : props[1].ToString();
                m_cpsOrCountFormat = props[2] == null ? string.Empty : props[2].ToString();
                m_istdRatioFormat = props[3] == null ? string.Empty : props[3].ToString();
                // A null or unparsable value gives false; for example "True" or "true" parses to
                // true, while "yes" fails and yields false.
                if (props[4] == null || !bool.TryParse(props[4].ToString(), out m_autoFit)) m_autoFit = false;
            }
        }

        public string ConcFormat
        {
            get { return m_concFormat; }
        }

        public string CpsOrCountFormat
        {
            get { return m_cpsOrCountFormat; }
        }

        public string ISTDRatioFormat
        {
            get { return m_istdRatioFormat; }
        }

        public bool AutoFit
        {
            get { return m_autoFit; }
        }
    }
}
