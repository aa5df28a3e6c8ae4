/*
 * Renders an SmpMsgCfgInt as a compact text summary of its phases, data flag, harmonic selection
 * and waveform channels; every other conversion goes to ExpandableObjectConverter.
 */
using System;
using System.Data.SqlTypes;
using System.Globalization;
using QUADETOR.Types;
using System.ComponentModel;

namespace QUADETOR.Types
{
    public class SmpMsgCfgIntConverter : ExpandableObjectConverter
    {

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string) || destinationType == typeof(QUADETOR.Structures.SmpMsgCfgInt))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is QUADETOR.Structures.SmpMsgCfgInt)
            {
                string ret = "pha:";
                QUADETOR.Structures.SmpMsgCfgInt smci = (value as QUADETOR.Structures.SmpMsgCfgInt);
                if (smci == null) return "";

                // Phase indexes 0–3 and wave sample indexes 0–7 are each listed with a trailing
                // comma, so phases 0 and 2 with actual data, no harmonics and wave sample 1 give
                // "pha:0,2,D,wave:1,".
                for (byte i = 0; i < 4; i++)
                    if (smci.isPhase(i))
                        ret += i + ",";

                if(smci.isActualData)
                    ret += "D,";

                // The harmonic group appears only if at least one harmonic or interharmonic flag
                // is set; inside it, "E," is always added and "O," only when isOdd is true.
                if (smci.isHarmonicVoltage || smci.isHarmonicCurrent || smci.isHarmonicPhaseShift || smci.isInterharmonicVoltage|| smci.isInterharmonicCurrent)
                {
                    string harm = "cnt=" + smci.HarmonicCount + ", ";
                    if (smci.isHarmonicVoltage) harm += "hU,";
                    if (smci.isHarmonicCurrent) harm += "hI,";
                    if (smci.isHarmonicPhaseShift) harm += "hFI,";
                    if (smci.isInterharmonicVoltage) harm += "ihU,";
                    if (smci.isInterharmonicCurrent) harm += "ihI,";
                    harm += "E,";
                    if (smci.isOdd) harm += "O,";
                    ret += string.Format("harm:({0}),", harm);
                }
                ret += "wave:";
                for (byte i = 0; i < 8; i++)
                    if (smci.isWavesamples(i))
                        ret += i + ",";
                return ret;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
