/*
 * Computes summary statistics of a sample: mean, median, extremes, population variance and
 * central-range bounds taken from the sorted data.
 */
using System;

namespace QUADETOR.Types
{
    public class SequenceStatistics
    {
        public double Mean;
        public double Median;
        public double Minimum;
        public double Maximum;
        public double Variance;
        public double Standard_deviation;
        public double Percentil_95_Max;
        public double Percentil_95_Min;
        public double Percentil_90_Max;
        public double Percentil_90_Min;
        public double Percentil_80_Max;
        public double Percentil_80_Min;
        public double Percentil_75_Max;
        public double Percentil_75_Min;
        public double Percentil_50_Max;
        public double Percentil_50_Min;

        public SequenceStatistics(double[] data)
        {
            // Array.Sort reorders the caller's array in place. An empty array throws
            // IndexOutOfRangeException on the next index access.
            Array.Sort(data);
            int count = data.Length;
            // For an even count this picks the upper of the two middle values. With 4 items it
            // picks index 2.
            Median = data[count / 2];
            Minimum = data[0];
            Maximum = data[count - 1];

            double mean = 0;
            foreach (double value in data)
            {
                mean += value;
            }
            mean /= count;
            Mean = mean;

            double variance = 0;
            foreach (double value in data)
            {
                variance += (value - mean) * (value - mean);
            }
            // The sum is divided by count rather than count - 1, which gives the population
            // variance.
            variance /= count;
            Variance = variance;
            Standard_deviation = Math.Sqrt(variance);

            // Each pair trims count/k items from each end. With 100 items, the 95 pair uses
            // indices 2 and 97. With 30 items, 30/40 = 0, so the pair equals the minimum and
            // maximum.
            Percentil_95_Min = data[count / 40];
            Percentil_95_Max = data[count - 1 - count / 40];
            Percentil_90_Min = data[count / 20];
            Percentil_90_Max = data[count - 1 - count / 20];
            Percentil_80_Min = data[count / 10];
            Percentil_80_Max = data[count - 1 - count / 10];
            Percentil_75_Min = data[count / 8];
            Percentil_75_Max = data[count - 1 - count / 8];
            Percentil_50_Min = data[count / 4];
            Percentil_50_Max = data[count - 1 - count / 4];
        }
    }
}
