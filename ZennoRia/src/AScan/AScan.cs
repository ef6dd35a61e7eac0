/*
 * Defines the reflection choices an A-scan chart can show and the contract a data source meets to
 * feed that chart. A source is bound to a chart with InitConnection, supplies beam trees,
 * transducer, wedge and first beam length, and exposes VelocityModeChanged for velocity mode
 * changes.
 */
using ZennoRia.CalBlock;
using ZennoRia.UTObjects;
using MiraRa;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZennoRia.AScan
{
    public enum AScanReflectionTypes
    {
        FullPathAndSimulatedFullPath = 0,

        FullPathAndSimple = 1,

        FullPath = 2,

        SimulatedFullPath = 3,

        Simple = 4,

        AllReflections = 5,

        /// <summary>
        /// Values run 0 to 6 without gaps, and the explicit numbers keep stored or cast values
        /// stable if members are reordered.
        /// </summary>
        Spread = 6,
    }

    public interface IAScanDataProvider
    {
        event SimpleEventHandler VelocityModeChanged;

        List<BeamTree> GetAScanData();
        TransducerBase GetTransducer();
        WedgeBase GetWedge();
        float FirstBeamLength();
        void InitConnection(AScanChart chart);
        void Detach();
        void UpdateForm();

        VelocityModes VelocityMode { get; set; }
        int SpreadDensity { get; set; }
        double ParallelSpreadWidth { get; set; }
        bool ShowParallelBeams { get; set; }
    }
}
