/*
 * Holds one batch entry's workpiece and air temperatures with its average deflection and delta as
 * floats, each defaulting to zero through the constructor's optional parameters.
 */
namespace ZennoRia.Modules.HighTemp
{
    class HTBatchItem
    {
        internal float TempPiece = 0.0f;
        internal float TempAir = 0.0f;

        internal float AvgDeflection = 0.0f; //平均偏移
        internal float AvgDelta = 0.0f; //均差
        public HTBatchItem(float TempPiece = 0.0f, float TempAir = 0.0f, float AvgDeflection = 0.0f, float AvgDelta = 0.0f)
        {
            this.TempPiece = TempPiece;
            this.TempAir = TempAir;
            this.AvgDeflection = AvgDeflection;
            this.AvgDelta = AvgDelta;
        }

    }
}
