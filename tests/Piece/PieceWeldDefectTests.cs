using System.IO;
using System.Linq;
using System.Xml;
using MiraRa;
using Xunit;
using ZennoRia;
using ZennoRia.Defects;
using ZennoRia.UTObjects.Weld;

namespace Tests.Piece
{
	public class PieceWeldDefectTests
	{
		[Fact]
		public void VWeldRegionsAndZonesOnA20mmPlate()
		{
			var piece = new SubjectPiece();
			var weld = esgAdvancedWeldBevel.VTypeStandard();
			weld.BuildWeldBevel(piece);

			// Root 2 high from the bottom, V hot pass 2.12 above it, upper fill up to the surface.
			Assert.Equal(-20, weld.Root.PointBottom.Y, 4);
			Assert.Equal(2, weld.Root.CalculatedHeight, 4);
			Assert.Equal(2.12, weld.HotPass.CalculatedHeight, 4);
			Assert.Equal(0, weld.UpperFill.PointTop.Y, 4);
			Assert.Equal(4.12f, weld.MinHeight, 4);
			// The outline is mirrored about X = 0.
			Assert.Equal(weld.LeftPoints.Count, weld.RightPoints.Count);
			Assert.Equal(-weld.LeftPoints[0].X, weld.RightPoints.Last().X, 4);

			// One root notch, a volumetric root zone and face zones no longer than their limits.
			Assert.Single(weld.Zones, z => z.Type == WeldZone.ZoneTypes.Root);
			Assert.Contains(weld.Zones, z => z.Type == WeldZone.ZoneTypes.VolumetricRoot);
			Assert.All(weld.Zones, z => Assert.InRange(z.Target.Y, -20.0001, 0.0001));
			Assert.All(weld.Zones.Where(z => z.Type == WeldZone.ZoneTypes.Fill), z => Assert.True(z.Length <= weld.FillZoneMaxLength + 1e-6));
		}

		[Fact]
		public void WeldSurvivesTheWorkspaceXml()
		{
			var piece = new SubjectPiece();
			var weld = piece.AdvancedWeldBevel;
			weld.TopCap.Overlap = 3.5f;

			var doc = new XmlDocument();
			XmlElement pieceNode = piece.BuildXMLNode(doc);
			var loaded = new esgAdvancedWeldBevel();
			loaded.XMLNodeLoad((XmlElement)pieceNode.SelectSingleNode("WeldGeometry"));

			Assert.Equal(weld.UpperFill.Angle, loaded.UpperFill.Angle);
			Assert.Equal(((ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionHotPassVType)weld.HotPass).Height,
				((ZennoRia.UTObjects.Weld.Regions.WeldBevelRegionHotPassVType)loaded.HotPass).Height);
			Assert.Equal(weld.Root.GapWidth, loaded.Root.GapWidth);
			Assert.Equal(3.5f, loaded.TopCap.Overlap);
			Assert.Equal(weld.Zones.Select(z => z.Name), loaded.Zones.Select(z => z.Name));
			Assert.Equal(weld.Points.Count, loaded.Points.Count);
			Assert.Equal(piece.VelocityLong, float.Parse(pieceNode.GetAttribute("Velocity2"), System.Globalization.CultureInfo.InvariantCulture));
		}

		[Fact]
		public void ConvertingASimplePieceToCustomKeepsItsOutline()
		{
			var piece = new SubjectPiece();
			esgRectangle plate = piece.BoundingRectangle();

			var layer = new esgLayer("");
			piece.RenderSideView(layer, false);
			foreach (esgGraphic g in layer) piece.SideViewGeometryLayers.CurrentLayer.Add(g);
			piece.PieceMode = PieceTypeEnum.Custom;

			var custom = new esgRectangle();
			foreach (var g in piece.SideViewGeometryLayers.CurrentLayer.OfType<esgLine>())
				custom = esgRectangle.MergeBoundingRectangles(custom, g.BoundingRectangle());
			Assert.Equal(plate.Left, custom.Left, 4);
			Assert.Equal(plate.Right, custom.Right, 4);
			Assert.Equal(plate.Top, custom.Top, 4);
			Assert.Equal(plate.Bottom, custom.Bottom, 4);
		}

		[Fact]
		public void DefectsRoundTripThroughAnEbiFileAndRenderAtTheirCoordinates()
		{
			var defects = new DefectCollection();
			defects.Add(new Defect("I1", -5, 5, 2, 6, 10, 30, 72.5, "Crack"));
			defects.Columns[0].Label = "Start X";
			string file = Path.Combine(Path.GetTempPath(), "defects_test.ebi");
			defects.XMLFileSave(file);

			var loaded = new DefectCollection();
			loaded.XMLFileLoad(file);
			File.Delete(file);
			Defect d = Assert.Single(loaded);
			Assert.Equal(new[] { -5.0, 5, 2, 6, 10, 30, 72.5 }, new[] { d.X1, d.X2, d.Y1, d.Y2, d.Z1, d.Z2, d.MaxAmplitude });
			Assert.Equal("Crack", d.Classification);
			Assert.Equal("Start X", loaded.Columns[0].Label);

			// Depth runs downward from the surface at y = 0.
			var side = new esgLayer("");
			d.RenderSideView(side, false, false, false);
			esgRectangle box = Assert.IsType<esgRectangle>(Assert.Single(side));
			Assert.Equal(-5, box.Left, 4);
			Assert.Equal(5, box.Right, 4);
			Assert.Equal(-2, box.Top, 4);
			Assert.Equal(-6, box.Bottom, 4);

			var top = new esgLayer("");
			d.RenderTopView(top, true, true, true);
			Assert.Equal(6, top.Count);
		}
	}
}
