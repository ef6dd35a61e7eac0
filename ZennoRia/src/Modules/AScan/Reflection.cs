/*
 * Holds eight numbers for a wave meeting a boundary: a factor and an angle for each of the
 * reflected and transmitted longitudinal and transverse parts. It computes nothing and checks no
 * value, so units, ranges and whether the factors and angles agree are left to the code that fills
 * it.
 */
namespace ZennoRia.Modules.AScan
{
    public class Reflection
    {
        /// <summary>
        /// Each factor field below has a matching angle field; all eight start at 0, so an instance
        /// that no code has filled reports zero for every factor and angle.
        /// </summary>
        private double _reflectedLongitudinalFactor;
        private double _reflectedTransverseFactor;
        private double _transmittedLongitudinalFactor;
        private double _transmittedTransverseFactor;
        private double _reflectedLongitudinalAngle;
        private double _reflectedTransverseAngle;
        private double _transmittedLongitudinalAngle;
        private double _transmittedTransverseAngle;

        public double ReflectedLongitudinalFactor
        {
            get { return _reflectedLongitudinalFactor; }
            set { _reflectedLongitudinalFactor = value; }
        }

        public double ReflectedTransverseFactor
        {
            get { return _reflectedTransverseFactor; }
            set { _reflectedTransverseFactor = value; }
        }

        public double TransmittedLongitudinalFactor
        {
            get { return _transmittedLongitudinalFactor; }
            set { _transmittedLongitudinalFactor = value; }
        }

        public double TransmittedTransverseFactor
        {
            get { return _transmittedTransverseFactor; }
            set { _transmittedTransverseFactor = value; }
        }

        public double ReflectedLongitudinalAngle
        {
            get { return _reflectedLongitudinalAngle; }
            set { _reflectedLongitudinalAngle = value; }
        }

        public double ReflectedTransverseAngle
        {
            get { return _reflectedTransverseAngle; }
            set { _reflectedTransverseAngle = value; }
        }

        public double TransmittedLongitudinalAngle
        {
            get { return _transmittedLongitudinalAngle; }
            set { _transmittedLongitudinalAngle = value; }
        }

        /// <summary>
        /// Reads and writes _transmittedTransverseAngle under the name spelled exactly as here, so
        /// callers must use this spelling.
        /// </summary>
        public double TransmittedTranverseAngle
        {
            get { return _transmittedTransverseAngle; }
            set { _transmittedTransverseAngle = value; }
        }
    }
}
