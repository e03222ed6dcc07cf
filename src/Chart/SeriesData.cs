/*
 * Holds one chart sample: a time and a value, plus pX and pY canvas coordinates, which the
 * two-argument constructor leaves at 0.
 */
namespace Chart
{
    public class SeriesData
    {
        public double time { get; set; }
        public double value { get; set; }
        public double pX { get; set; }
        public double pY { get; set; }
         
        public SeriesData(double time, double value)
        {
            this.time = time;
            this.value = value;
        }

        public SeriesData(double time, double value, double px, double py)
        {
            this.time = time;
            this.value = value;
            this.pX = px;
            this.pY = py;
        }
    }
}
