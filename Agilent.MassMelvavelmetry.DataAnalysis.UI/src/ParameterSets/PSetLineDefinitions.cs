using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The plot lines in the order they are given to traces, and the plot preferences that go with
    /// them: which line properties tell chromatogram, spectrum and deconvoluted spectrum traces
    /// apart, the plot font and the background grid. Line i is the LineDefinitionParameter under
    /// GetKeyForOrderIndex(i).
    /// </summary>
    [Serializable]
    public class PSetLineDefinitions : ParameterSet, IPSetLineDefinitions
    {
        public const string KeyChromatogramLinePreference = "ChromatogramLinePreference";
        public const string KeyMsLinePreference = "MsLinePreference";
        public const string KeyDeconvolutedMsLinePreference = "DeconvolutedMsLinePreference";
        public const string KeyPlotFontStyle = "PlotFontStyle";
        public const string KeyPlotFontSize = "PlotFontSize";
        public const string KeyShowPlotGrid = "ShowPlotGrid";
        private const string LineKeyPrefix = "Line";

        private static readonly LinePreference[] s_linePreferences =
        {
            LinePreference.Color, LinePreference.Pattern, LinePreference.Weight,
            LinePreference.PatternWeight, LinePreference.ColorPatternWeight
        };

        private static readonly Color[] s_lineColors =
        {
            Color.Blue, Color.Red, Color.Green, Color.Magenta, Color.DarkOrange, Color.DarkCyan,
            Color.Brown, Color.Purple, Color.Olive, Color.Black
        };

        /// <summary>Ten solid lines of different colours, told apart by colour; 9 point regular font, no grid.</summary>
        public PSetLineDefinitions()
        {
            SetParameter(KeyChromatogramLinePreference, new EnumParameter<LinePreference>("Chromatogram lines", LinePreference.Color, s_linePreferences));
            SetParameter(KeyMsLinePreference, new EnumParameter<LinePreference>("Spectrum lines", LinePreference.Color, s_linePreferences));
            SetParameter(KeyDeconvolutedMsLinePreference, new EnumParameter<LinePreference>("Deconvoluted spectrum lines", LinePreference.Color, s_linePreferences));
            SetParameter(KeyPlotFontStyle, new EnumParameter<FontStyle>("Font style", FontStyle.Regular));
            SetParameter(KeyPlotFontSize, new DoubleParameter("Font size", 9.0, new DoubleParameterLimit(0.0, 72.0, LimitType.Exclusive, LimitType.Inclusive)));
            SetParameter(KeyShowPlotGrid, new BoolParameter("Display background grid", false));
            foreach (Color color in s_lineColors)
            {
                Append(new LineDefinition(color, 0.0, LinePattern.Solid));
            }
        }

        public PSetLineDefinitions(PSetLineDefinitions source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public LinePreference ChromatogramLinePreference
        {
            get { return this.Get<LinePreference>(KeyChromatogramLinePreference); }
            set { this.Set(KeyChromatogramLinePreference, value); }
        }

        public LinePreference MsLinePreference
        {
            get { return this.Get<LinePreference>(KeyMsLinePreference); }
            set { this.Set(KeyMsLinePreference, value); }
        }

        public LinePreference DeconvolutedMsLinePreference
        {
            get { return this.Get<LinePreference>(KeyDeconvolutedMsLinePreference); }
            set { this.Set(KeyDeconvolutedMsLinePreference, value); }
        }

        public FontStyle PlotFontStyle
        {
            get { return this.Get<FontStyle>(KeyPlotFontStyle); }
            set { this.Set(KeyPlotFontStyle, value); }
        }

        public double PlotFontSize
        {
            get { return this.Get<double>(KeyPlotFontSize); }
            set { this.Set(KeyPlotFontSize, value); }
        }

        public bool ShowPlotGrid
        {
            get { return this.Get<bool>(KeyShowPlotGrid); }
            set { this.Set(KeyShowPlotGrid, value); }
        }

        /// <summary>The number of line definitions.</summary>
        public int ListCount
        {
            get
            {
                int count = 0;
                while (ContainsKey(GetKeyForOrderIndex(count)))
                {
                    count++;
                }
                return count;
            }
        }

        public string GetKeyForOrderIndex(int orderIndex)
        {
            return LineKeyPrefix + orderIndex.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The line definition at orderIndex, the parameter's own: changes to it change the set.</summary>
        public ILineDefinition GetLineDefinition(int orderIndex)
        {
            return this.Get<ILineDefinition>(GetKeyForOrderIndex(orderIndex));
        }

        /// <summary>Adds a copy of lineDefinition after the last line; returns its key.</summary>
        public string Append(ILineDefinition lineDefinition)
        {
            int index = ListCount;
            string key = GetKeyForOrderIndex(index);
            LineDefinitionParameter p = new LineDefinitionParameter(LineDisplayName(index), lineDefinition.Clone());
            p.UsageKey = key;
            AddParameter(key, p);
            RaiseValueChangeEvent();
            return key;
        }

        /// <summary>Removes the line at orderIndex, moving the later lines up; false when there is none.</summary>
        public bool RemoveByIndex(int orderIndex)
        {
            List<ILineDefinition> lines = TakeLines();
            if (orderIndex < 0 || orderIndex >= lines.Count)
            {
                PutLines(lines);
                return false;
            }
            lines.RemoveAt(orderIndex);
            PutLines(lines);
            return true;
        }

        /// <summary>Swaps the line at orderIndex with the one before it.</summary>
        public void MoveUp(int orderIndex)
        {
            Swap(orderIndex - 1, orderIndex);
        }

        /// <summary>Swaps the line at orderIndex with the one after it.</summary>
        public void MoveDown(int orderIndex)
        {
            Swap(orderIndex, orderIndex + 1);
        }

        protected override IParameter MakeClone()
        {
            return new PSetLineDefinitions(this);
        }

        /// <summary>The lines read take the place of all lines held.</summary>
        public override void ReadXml(XmlReader reader)
        {
            TakeLines();
            base.ReadXml(reader);
        }

        /// <summary>Lines read from XML are added under their keys.</summary>
        protected override IParameter NewParameterForID(string internalID)
        {
            int index;
            return internalID != null && internalID.StartsWith(LineKeyPrefix, StringComparison.Ordinal)
                && int.TryParse(internalID.Substring(LineKeyPrefix.Length), NumberStyles.Integer, CultureInfo.InvariantCulture, out index)
                ? new LineDefinitionParameter(LineDisplayName(index), null) : null;
        }

        private static string LineDisplayName(int orderIndex)
        {
            return "Line " + (orderIndex + 1).ToString(CultureInfo.InvariantCulture);
        }

        private void Swap(int first, int second)
        {
            ILineDefinition a = GetLineDefinition(first);
            ILineDefinition b = GetLineDefinition(second);
            this.Set(GetKeyForOrderIndex(first), b);
            this.Set(GetKeyForOrderIndex(second), a);
        }

        /// <summary>Removes every line parameter, returning the lines in order.</summary>
        private List<ILineDefinition> TakeLines()
        {
            List<ILineDefinition> lines = new List<ILineDefinition>();
            int count = ListCount;
            for (int i = 0; i < count; i++)
            {
                lines.Add(GetLineDefinition(i));
                RemoveParameter(GetKeyForOrderIndex(i));
            }
            return lines;
        }

        private void PutLines(List<ILineDefinition> lines)
        {
            foreach (ILineDefinition line in lines)
            {
                Append(line);
            }
        }
    }

    /// <summary>The lines of MS/MS fragment plots; they differ by colour only.</summary>
    [Serializable]
    public class PSetMsMsFragmentLineDefinitions : PSetLineDefinitions
    {
        public PSetMsMsFragmentLineDefinitions()
        {
        }

        public PSetMsMsFragmentLineDefinitions(PSetMsMsFragmentLineDefinitions source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        protected override IParameter MakeClone()
        {
            return new PSetMsMsFragmentLineDefinitions(this);
        }
    }
}
