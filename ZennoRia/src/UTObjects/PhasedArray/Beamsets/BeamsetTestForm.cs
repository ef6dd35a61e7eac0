/*
 * A test form for phased-array focal law files, with one button per export route. The first button
 * runs dotest, which needs Setup to have been given a PABeamsetSingle. dotest solves a
 * shear-velocity beam path once, then steps through a grid of focus points, re-aiming that same
 * beamset and saving one law file per point. The second button reads per-channel delays from a CSV
 * file. It builds one LX1000 law file with one 32-element focal law per channel.
 */
using ZennoRia.Modules.FocalLaw;
using ZennoRia.PA;
using MiraRa;
using MiraRa.Utilities;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;

namespace ZennoRia.UTObjects.PhasedArray.Beamsets
{
    public class BeamsetTestForm : Form
    {
        /// <summary>
        /// Set only by Setup; dotest casts it to PABeamsetSingle.
        /// </summary>
        PABeamset _beamset;
        private Button button1;
        private Button button2;
        private System.ComponentModel.IContainer components = null;

        public BeamsetTestForm()
        {
            InitializeComponent();
        }

        public void Setup(PABeamset bs)
        {
            _beamset = bs;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            dotest();
        }

        /// <summary>
        /// Uses the first two segment velocities of the path to find where the ray from the path
        /// root to p refracts. It then aims bs at p and saves a law file named after p.
        /// </summary>
        void doExportTest(BeamNodePath path, esgPoint p, PABeamsetSingle bs)
        {
            var rootPoint = path[0].Point;
            esgPoint intpoint;
            double time;
            double dist =
                FermatSolvers.CalculateDistance(rootPoint, p,
                path.GetSegmentVelocity(0), path.GetSegmentVelocity(1), out intpoint, out time,
                0.0001, false);
            // intpoint is the refraction point returned by the solver, so this line is the
            // refracted leg that ends at p.
            esgLine l1 = new esgLine(intpoint, p);
            // The refracted angle is measured from the downward vertical.
            esgLine l2 = new esgLine(new esgPoint(0,0), new esgPoint(0,-1));
            bs.RefractedAngle = l1.RelativeAngle(l2);
            // The focus length is the depth of p, so the point (3,-4) gives 4.
            bs.FocusLength = (float)Math.Abs(p.Y);
            // Runs after the new angle and focus length are set, and before laws are built from
            // bs.
            bs.RenderToLayer(new esgLayer(""));

            // The form is never shown; it is created only to load bs and supply MyOptions to
            // MakeFocalLaws.
            var frm = new frmSaveFocalLaw();
            frm.LoadBeamset(bs);
            var law = FocalLawHelper.MakeFocalLaws(bs, frm.MyOptions, LawFileVersion.LX1000, 100);

            string dir = "c:\\temp\\focalLaws\\";
            // CreateDirectory does nothing if the folder already exists, so repeated runs keep
            // working.
            System.IO.Directory.CreateDirectory(dir);
            // p.ToString() keeps the file names distinct per grid point, and a rerun overwrites
            // earlier files.
            law.SaveLawFile(dir + "FocalLaw" + p.ToString() + ".law", LawFileVersion.LX1000, true);
        }

        public void dotest()
        {
            // A beamset of any other type makes bs null here.
            PABeamsetSingle bs = _beamset as PABeamsetSingle;
            bs.FocusType = FocusTypes.Depth;
            bs.FocusTypeUnfocused = true;
            var tree = bs.CalculateBeam(bs.BeamCenter, 8, bs.RefractedAngle, 0,
                new BeamCorrection());
            // The shear path is solved once, and its velocities are reused for every grid point.
            var path = tree.GetBeamNodePathFromBeamset(VelocityModes.Shear);

            // Exports 21 x 9 = 189 files, all at negative Y below the beam. Each call overwrites
            // the angle and focus length on the same beamset.
            for (int x = -10; x <= 10; x++)
            { 
                for (int y=-9;y<0; y++)
                {
                    doExportTest(path, new esgPoint(x,y), bs);
                }
            }

        }

        /// <summary>
        /// Wraps into 0..360 and keeps 360 as is, so -30 gives 330 and 370 gives 10.
        /// </summary>
        private static float createLawAngle(double angle)
        {
            while (angle < 0)
                angle += 360;
            while (angle > 360)
                angle -= 360f;

            return (float)(angle);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog();
            // Cancelling the dialog returns before any file is read.
            if (ofd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;


            // The first three CSV rows give probe angle, first element and delay offset per
            // channel. Row 0's column count sets the channel count, and every later row needs at
            // least that many columns.
            var file = System.IO.File.ReadAllLines(ofd.FileName).ToList();
            // Cells are split on commas only; int.Parse throws if a cell in row 0 or row 1 is not
            // an integer.
            var words = file.Select(l => l.Split(',').ToArray()).ToList();

            var channelCount = words.First().Count();

            var probeAngles = words[0].Select(n => int.Parse(n)).ToList();
            var firstElement = words[1].Select(n => int.Parse(n)).ToList();
            var delayOffsets = words[2].Select(n => double.Parse(n)).ToList();

            // One dictionary per channel, keyed by element number.
            var delays = new List<Dictionary<int, double>>();
            for (int i = 0; i < channelCount; i++)
                delays.Add(new Dictionary<int, double>());


            int startIndex = 3;

            // Rows from index 3 hold one delay per channel. Row i is stored for channel c under
            // element i - 3 + firstElement[c], so with firstElement 5, row 3 becomes element 5.
            for (int i = startIndex; i < words.Count; i++)
            {
                for (int c = 0; c < channelCount; c++)
                    delays[c][i - startIndex + firstElement[c]] = double.Parse(words[i][c]);

            }

            // Each law always has 32 delays, numbered 1 to 32.
            int elemCount = 32;

            LawFile file3 = new LawFile();
            file3.Version = LawFileVersion.LX1000;
            for (int i = 0; i < channelCount; i++)
            {
                var delay = delays[i];

                FocalLaw law = new FocalLaw();
                file3.Add(law);
                int firstElem = firstElement[i];
                for (int d = 0; d < elemCount; d++)
                {
                    Delay del = new Delay();
                    del.ChannelGain = 0;
                    del.Element = d+1;
                    // Law element d reads key d + firstElem, so law element 1 takes the first
                    // delay row. Fractions are truncated, elements with no row get 65535, and
                    // delay rows past the 32nd are never read.
                    if (delay.ContainsKey(d + firstElem))
                        del.TxDelay = (int)(delay[d + firstElem]);
                    else
                        del.TxDelay=65535;

                    // Receive delays copy the transmit delays, including the 65535 fill.
                    del.RxDelay = del.TxDelay;
                    del.Voltage = 45;
                    del.PulseWidth = 100;
                    law.Add(del);
                }


                law.ExitX = 0;
                law.ExitY = 0;
                law.Filter = 0;
                law.FocalDepth = 50000;
                law.Frequency = 1000;
                var delayOffset = (int)delayOffsets[i];
                var wedgeDelay = 107;
                var stab = 0;
                law.Cycles = 1;
                // An offset of 20 gives 107 + 20 + 0 = 127.
                law.GlobalDelay = wedgeDelay + delayOffset + stab;
                law.Mode = 1;
                law.NumElements = elemCount;
                // Needs Document.CurrentPiece to be set. A shear velocity of 3.24 gives 3240 after
                // truncation.
                law.PieceVelocity = (int)(Document.CurrentPiece.VelocityShear * 1000.0f);
                // Only the magnitude goes into RAngle, so -45 and 45 both give 45; the sign is
                // carried by ProbeSkew below.
                law.RAngle = createLawAngle(Math.Abs(probeAngles[i]));
                law.RXFirstElement = firstElement[i];
                // Version is set to LX1000 above, so only the else branch runs. A negative probe
                // angle gives ProbeSkew 1890 instead of 90.
                if (file3.Version == LawFileVersion.LX2000)
                {
                    law.ProbeSkew = 0;
                    law.BeamSkew = 900;
                }
                else
                {
                    law.ProbeSkew = 90;
                    if (probeAngles[i] < 0)
                        law.ProbeSkew = 1890;
                    law.BeamSkew = 0;
                }
                law.SumGain = 22;
                law.TXFirstElement = firstElement[i];
            }

            // Every run writes to the same fixed path and replaces the previous file.
            file3.SaveLawFile("c:\\temp\\law1.law", file3.Version, true);
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(33, 24);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(147, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "make lots of focal laws";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(33, 145);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(147, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Save focal law from csv";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // BeamsetTestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "BeamsetTestForm";
            this.Text = "BeamsetTestForm";
            this.ResumeLayout(false);
        }
    }
}
