/*
 * Stores a beam's exit offset and angular deflection, and MakeCorrection derives both from an
 * ideal line and an exit line. The getters multiply the stored values by WedgeFlip, so the sign is
 * applied on every read. ObjectSettings holds extra values of any type, keyed by object.
 */
namespace MiraRa  {
    public class BeamCorrection {

      public float WedgeVelocity;
      public float PieceVelocityCorrectionFactor = 1;

      private double _ExitDelta;
      public double ExitDelta {
        get {
          // Only the raw value is stored and the sign is applied here. For example, a stored 0.5
          // with WedgeFlip -1 reads as -0.5, and reading right after a set returns the negated
          // value.
          return _ExitDelta * WedgeFlip;
        }
        set {
          _ExitDelta = value;
        }
      }

      private double _ExitDeflection;
      public double ExitDeflection {
        get {
          return _ExitDeflection * WedgeFlip;
        }
        set {
          _ExitDeflection = value;
        }
      }

      public int WedgeFlip = 1;

      // Per-object settings (e.g. RayTraceBlackBoxSettings keyed by the wedge).
      public System.Collections.Generic.Dictionary<object, object> ObjectSettings = new System.Collections.Generic.Dictionary<object, object>();

      public bool HasSetting<T>(object key) {
        object s;
        // This returns true only when the key exists and its value is a T. A stored null gives
        // false, because null is never a T.
        return ObjectSettings.TryGetValue(key, out s) && s is T;
      }

      // Delta = X shift of the exit end from the straight beam's end; deflection = straight angle minus exit angle.
      public static BeamCorrection MakeCorrection(esgLine idealLine, esgLine exitLine, float WedgeVelocity, int WedgeFlip) {
        // For example, an ideal end at X 10 and an exit end at X 12 give a delta of 2. The
        // correction factor is passed as 1.
        BeamCorrection c = new BeamCorrection(exitLine.End.X - idealLine.End.X,
          idealLine.End.Angle(idealLine.Start) - exitLine.End.Angle(exitLine.Start), WedgeVelocity, 1);
        // The flip is set after construction because the constructor takes no flip. The stored
        // values stay unsigned.
        c.WedgeFlip = WedgeFlip;
        return c;
      }

      /// <summary>
      /// The default of 0 for PieceVelocityCorrectionFactor overwrites the field's initializer of
      /// 1. So new BeamCorrection() leaves the factor at 0.
      /// </summary>
      public BeamCorrection(double ExitDelta = 0, double ExitDeflection = 0, float WedgeVelocity = 0, float PieceVelocityCorrectionFactor = 0) {
        this._ExitDelta = ExitDelta;
        this._ExitDeflection = ExitDeflection;
        this.WedgeVelocity = WedgeVelocity;
        this.PieceVelocityCorrectionFactor = PieceVelocityCorrectionFactor;
      }

    }
}
