
/*
 * Holds right-triangle helpers that work in degrees, built on arcsine, sine and a cotangent
 * helper. A and Angle_B_ca_deg compute the same arcsine of a ratio.
 */
namespace MiraRa
{
  public static class esgTrig {
    public static double A(double a, double b) {
      // For example, a ratio of 0.5 gives 30 degrees. A ratio outside -1 to 1 gives NaN.
      return System.Math.Asin(a / b) * 180.0 / System.Math.PI;
    }
    static public double Angle_B_ca_deg(double c, double a) {      // deg
      return 180.0 / System.Math.PI * System.Math.Asin(c / a);     // return angle B
    }
    static public double Length_b_Cc_deg(double C, double c) {
      return Cot(C * System.Math.PI / 180.0) * c;
    }
    static public double Length_b_Bc_deg(double B, double c) {
      return Cot((90.0 - B) * System.Math.PI / 180.0) * c;
    }
    static public double Length_a_Bc_deg(double B, double c) {
      return c / System.Math.Sin(System.Math.PI / 180.0 * (90.0 - B));
    }
    static public double Cot(double x) {
      // Cot is undefined where the sine is 0.
      return System.Math.Cos(x) / System.Math.Sin(x);
    }
  }
}
