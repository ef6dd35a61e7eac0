/*
 * Holds one candidate in a beam node path search: the path it started from, the path being tried,
 * the beamset, a delta and a parallel-wave flag, with room for a found path.
 */
using MiraRa;
using ZennoRia.PA;

namespace ZennoRia.Modules.FocalLaw
{
    public class BeamNodePathCandidate
    {
        public BeamNodePath originalPath;
        public BeamNodePath testPath;
        public PABeamset beamset;
        /// <summary>
        /// The constructor does not set this, so it stays null until it is assigned from outside.
        /// </summary>
        public BeamNodePath foundPath;
        public double delta;
        public bool ForceParallelWave;
        private bool allowInfiniteTransducerLine = false;



        public BeamNodePathCandidate(BeamNodePath originalPath,
                                     BeamNodePath testPath,
                                     PABeamset beamset,
                                     double delta,
                                     bool forceParallelWave)
        {
            this.originalPath = originalPath;
            this.testPath = testPath;
            this.beamset = beamset;
            this.delta = delta;
            this.ForceParallelWave = forceParallelWave;
        }

    }
}
