/*
 * Reads a DXF text file as pairs of lines (a group code, then its value) and turns LINE,
 * LWPOLYLINE, POLYLINE, CIRCLE, ELLIPSE and ARC entities into shapes collected in one group, which
 * is added to the target layer. The main loop in ImportDXF watches for a code-0 entity name and
 * hands the same reader to the matching Import method. That method consumes pairs until its own
 * terminating code, then control returns to the main loop. Every pair passes through
 * GetLineCouple, which adjusts decimal separators and raises ProgressChanged from the byte
 * counters held in the instance fields. Export goes the other way: it writes a header, an ENTITIES
 * section filled by each IDXF graphic, and the EOF marker, using the static helpers for point
 * codes and handles.
 */
namespace MiraRa
{
	using System;
	using System.IO;
	using System.Text;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// Imports and exports DXF drawings.
	/// </summary>
	public class DXF
	{
		private const bool _DEBUG=true;
		private long lngFileSize=0;
		private long lngBytesRead;
		public static bool SimpleExport = true;
		public static bool SwapXY = false;
		/// <summary>
		/// Raised with a whole-number percentage of the file consumed so far.
		/// </summary>
		public event ProgressChangedHandler ProgressChanged;

		public bool ImportDXF(esgLayer ImportToLayer,string DXFFileName)
		{
			
			string LineCounter="0";
			string LineValue="0";
			esgGroup DXFShape=new esgGroup("");

            // Asking for units first means a cancel returns false before the file is opened.
            frmDXFImport Form = new frmDXFImport();
            if (Form.ShowDialog() == DialogResult.Cancel)
                return false;

            //Open DXF as StreamReader

			FileInfo dxfFile=new FileInfo(DXFFileName);
			StreamReader reader=null;
			try
			{
				// The length is stored so GetLineCouple can turn bytes read into a percentage.
				lngFileSize=dxfFile.Length;
				reader=dxfFile.OpenText();
			}
			catch (System.IO.FileNotFoundException FNFExc)
			{
				MessageBox.Show(FNFExc.FileName + " cannot be found");
				return false;
			}
			catch (Exception Exc)
			{
				MessageBox.Show(string.Format("An error occured while opening the DXF file:\n\n{0}",Exc.Message));
				return false;
			}
			
			// The first pass tests the initial "0"/"0" values, which match no entity, so the first
			// real pair is read at the bottom of the loop. Each importer leaves the reader just
			// after its terminating pair.
			do
			{
				#region LINE
				if (LineCounter=="0" && LineValue=="LINE")
				{
					ImportLine(reader,DXFShape);
				}
				#endregion
				#region 2D Polyline
				if (LineCounter=="0" && LineValue=="LWPOLYLINE")
				{
					ImportPolyline(reader,DXFShape);
				}
				#endregion
				#region Vertex Polyline
				if (LineCounter=="0" && LineValue=="POLYLINE")
				{
					ImportVertexPolyline(reader,DXFShape);
				}
				#endregion
				#region CIRCLE
				if (LineCounter=="0" && LineValue=="CIRCLE")
				{
					ImportCircle(reader,DXFShape);
				}
				#endregion
				#region Ellipse
				if (LineCounter=="0" && LineValue=="ELLIPSE")
					ImportEllipse(reader,DXFShape);
				#endregion
				#region ARC (3 Point)
				if (LineCounter=="0" && LineValue=="ARC")
					ImportArc3Pt(reader,DXFShape);
				#endregion
				#region Next Line Pair
				GetLineCouple(reader,out LineCounter, out LineValue);
				#endregion
			}while (LineValue != "EOF");

			#region Cleanup / Close
			reader.DiscardBufferedData();
			dxfFile=null;
			reader.Close ();
			#endregion
			// A factor of 25.4 converts inches to millimetres, so 2 in becomes 50.8 mm, scaled
			// about the drawing's origin.
			if (Form.Units.Text == "in")
				DXFShape.Scale(new esgPoint(0,0),25.4,25.4);
			// Shapes reach the layer only after the whole file has been read and scaled.
			ImportToLayer.Add(DXFShape);
			return true;
		}

		#region Import Methods
		private void GetLineCouple(StreamReader theReader,out string line1,out string line2)
		{
			// Both strings are parsed in the current culture. Where '.' separates thousands,
			// "1.500" gives 1500 and "1,500" gives 1.5. That makes WEST_COMMA the larger, which
			// marks a comma-decimal culture.
			String Decimal_1_5_inUS="1.500";
            
			String Decimal_1_5_inFR="1,500";
			decimal WEST_COMMA = Convert.ToDecimal(Decimal_1_5_inUS);//problem under west laguage where "," is a demical segratoe increase by "." by mistake
			decimal FR_COMMA = Convert.ToDecimal(Decimal_1_5_inFR);

			line1=line2="";
			
			line1=theReader.ReadLine();
			if (line1!=null)
			{
				line1 = line1.Trim();
				if (WEST_COMMA > FR_COMMA)
				{
					line1 = line1.Replace ('.',',');//in FR and Brasil ',' is as decimal sparator and not '.'
				}
			}
			line2=theReader.ReadLine();
			if (line2!=null)
			{
				line2 = line2.Trim();
				if (WEST_COMMA > FR_COMMA)
				{
					line2 = line2.Replace ('.',',');//in FR and Brasil ',' is as decimal sparator and not '.'
				}

			}

		
			// Four bytes are added for two CR LF terminators. Trimmed whitespace is not counted,
			// so the total is an estimate.
			lngBytesRead += line1.Length + line2.Length + 4;

			if (ProgressChanged != null)
			{
				// For a 2000-byte file with 500 bytes counted, this gives 100/2000*500 = 25.
				double Progress = (100.0 / lngFileSize) * lngBytesRead; 
				ProgressChanged((int)Progress);
			}

		}

		private void ImportLine(StreamReader reader,esgGroup Layer)
		{
			string LineCounter="0";
			string LineValue="0";

			esgLine dxfLine=new esgLine();
			do
			{
				// The loop ends as soon as code 21 is read, so codes 10, 20 and 11 must come
				// before it. Later pairs of the entity are left for the main loop.
				GetLineCouple(reader,out LineCounter,out LineValue);

				if (LineCounter=="10")
					{dxfLine.Start.X=float.Parse(LineValue);}
				if (LineCounter=="20")
					{dxfLine.Start.Y=float.Parse (LineValue);}
				if (LineCounter=="11")
					{dxfLine.End.X=float.Parse(LineValue);}
				if (LineCounter=="21")
					{dxfLine.End.Y =float.Parse (LineValue);}
			}while (LineCounter!="21");
			
			dxfLine.Selected=true;
			dxfLine.Reflective=true;
			Layer.Add(dxfLine);
		
		}

		private void ImportPolyline(StreamReader reader,esgGroup Layer)
		{
			string LineCounter="0";
			string LineValue="0";
			float valx=0;float valy=0;
			int RtnPoints=0;
			int VertexCount=1;
			int Orient=0;
			ArrayList arrPoints=new ArrayList ();
			
			esgPolyline dxfPoly=new esgPolyline();

			do
			{
				GetLineCouple(reader,out LineCounter,out LineValue);
                // Code 90 holds the vertex count that ends the loop. If it is missing, VertexCount
                // stays 1 and only one point is read.
                if (LineCounter == "90")
                {
                    VertexCount = Convert.ToInt32(LineValue);
                }

                // Bit value 1 in code 70 marks a closed polyline. Only an exact value of 1 is
                // tested here.
                if (LineCounter == "70")
                {
                    Orient = Convert.ToInt32(LineValue);
                }

                if (LineCounter == "10")
                {
                    valx = float.Parse(LineValue);
				}
				// A point is added only when its Y arrives, pairing it with the most recent X.
				// With 90 = 3, reading stops after the third 20.
				if (LineCounter=="20")
				{
					valy=float.Parse (LineValue);
					dxfPoly.AddPoint(valx,valy);
					RtnPoints++;
				}
			}while (RtnPoints < (VertexCount));
			
			dxfPoly.Selected=true;
			dxfPoly.Reflective=true;
            if (Orient == 1)
                dxfPoly.ClosePolygon();
			Layer.Add(dxfPoly);
		}

		/// <summary>
		/// Reads every vertex up to SEQEND. Codes 10/20 under the AcDb2dPolyline subclass marker
		/// are skipped, so the polyline header's own point is not added; its flag 70 equal to 1
		/// closes the shape.
		/// </summary>
		private void ImportVertexPolyline(StreamReader reader,esgGroup Layer)
		{
			string LineCounter="0";
			string LineValue="0";
			float valx=0;float valy=0;
			int VertexCount=0;
			ArrayList arrPoints=new ArrayList ();
			
			esgPolyline dxfPoly=new esgPolyline();
			bool blnEnd=false;
			bool blnPoint = true;

			do
			{
				GetLineCouple(reader,out LineCounter,out LineValue);
				// Each subclass marker (code 100) switches coordinate reading back on, except the
				// polyline's own marker, whose 10/20 pair is not a vertex.
				if (LineCounter == "100")
				{
					blnPoint = true;
					if (LineValue == "AcDb2dPolyline")
						blnPoint = false;
				}

				if (LineCounter == "0" && LineValue == "SEQEND")
				{
					blnEnd=true;
				}
				else if (!blnPoint && LineCounter == "70")
				{
					// In the header, code 70 holds the flags, not a count, despite the variable
					// name.
					VertexCount = Convert.ToInt32(LineValue);
				}
				else if (blnPoint)
				{
				
					if (LineCounter=="10")
					{
						valx = float.Parse(LineValue);
					}
					if (LineCounter=="20")
					{
						valy=float.Parse (LineValue);
						dxfPoly.AddPoint(valx,valy);
					}
				}
			}while (!blnEnd);
			
			dxfPoly.Selected=true;
			dxfPoly.Reflective=true;
			if (VertexCount == 1)
				dxfPoly.ClosePolygon();
			Layer.Add(dxfPoly);
		}

		private void ImportCircle(StreamReader reader,esgGroup Layer)
		{
			string LineCounter="0";
			string LineValue="0";
			float CenterX=0; 
			float CenterY=0;
			float Radius=0;
			
			do
			{
				// The loop stops at the radius, so the centre codes must precede it.
				GetLineCouple(reader,out LineCounter,out LineValue);

				if (LineCounter=="10")
					CenterX=float.Parse(LineValue);
				if (LineCounter=="20")
					CenterY=float.Parse(LineValue);
				if (LineCounter=="40")
					Radius=float.Parse(LineValue);
			}while(LineCounter!="40");

			// A circle is stored as an ellipse with one radius.
			esgEllipse dxfCir=new esgEllipse(new esgPoint(CenterX,CenterY,PointTypes.Vertex),Radius);
			dxfCir.Reflective=true;
			dxfCir.Selected=true;
			Layer.Add(dxfCir);
		}

		/// <summary>
		/// Codes 11 and 21 give the major axis end relative to the centre, along X or along Y, and
		/// code 40 the minor-to-major ratio. For example, 11 = 4 and 0.5 give RadX 4 and RadY 2;
		/// 21 = 4 and 0.5 give RadY 4 and RadX 2. The loop ends at code 42, which must be present.
		/// </summary>
		private void ImportEllipse(StreamReader reader,esgGroup Layer)
		{
			string LineCounter="0";
			string LineValue="0";
			float CenX=0; 
			float CenY=0;
			float RadX=0;
			float RadY=0;
			float Ratio=1;

			do
			{
				GetLineCouple(reader,out LineCounter,out LineValue);

				if (LineCounter=="10")
					CenX=float.Parse(LineValue);
				if (LineCounter=="20")
					CenY=float.Parse(LineValue);
				if (LineCounter=="11")
					RadX=Math.Abs(float.Parse(LineValue));
				if (LineCounter=="21")
					RadY=Math.Abs(float.Parse(LineValue));
				if (LineCounter=="40")
					Ratio=float.Parse(LineValue);
			}while(LineCounter!="42");
			// The larger axis value is taken as the major radius, and the other axis is scaled
			// down from it by the ratio.
			if (RadY > RadX)
				RadX = Ratio * RadY;
			else
				RadY = Ratio * RadX;

			// The box runs from top-left to bottom-right. A centre of (0,0) with RadX 4 and RadY 2
			// gives (-4,2) to (4,-2).
			esgEllipse dxfElp=new esgEllipse(CenX-RadX,CenY+RadY,CenX+RadX,CenY-RadY);
			dxfElp.Reflective=true;
			dxfElp.Selected=true;
			Layer.Add(dxfElp);
		}

		private void ImportArc3Pt(StreamReader reader,esgGroup Layer)
		{
			string LineCounter="0";
			string LineValue="0";
			double CenterX=0; 
			double CenterY=0;
			double dblStart=0;
			double dblEnd=0;
			double dblRadius=0;
			
			// The loop stops at code 51, the end angle. Centre, radius and start angle must come
			// before it. The angles are passed on in degrees, as read.
			do
			{
				GetLineCouple(reader,out LineCounter,out LineValue);

				if (LineCounter=="10")
					CenterX=Convert.ToDouble (LineValue);
				if (LineCounter=="20")
					CenterY=Convert.ToDouble (LineValue);
				if (LineCounter=="40")
					dblRadius=Convert.ToDouble (LineValue);
				if (LineCounter == "50")
					dblStart=Convert.ToDouble (LineValue);
				if (LineCounter == "51")
					dblEnd=Convert.ToDouble (LineValue);

			}while(LineCounter!="51");

			esgArc3pt dxfCir=new esgArc3pt(new esgPoint(CenterX,CenterY,PointTypes.Vertex),dblRadius,dblStart,dblEnd);
			dxfCir.Reflective=true;
			dxfCir.Selected=true;
			Layer.Add(dxfCir);
		}
		#endregion

		public static void ExportDXF(string FileName, List<esgLayer> Layers)
		{
			StringBuilder sbText = new StringBuilder();
			// The header resource is written first, and the ENTITIES section follows it.
			sbText.Append(MiraRa.Properties.Resources.DXFHeader);

			sbText.AppendLine("  0");
			sbText.AppendLine("SECTION");
			sbText.AppendLine("  2");
			sbText.AppendLine("ENTITIES");
			foreach (esgLayer Layer in Layers)
			{
				foreach (esgGraphic Grphc in Layer)
				{
					// Graphics that do not implement IDXF are left out of the file. Layer and
					// graphic order is kept.
					if (Grphc is IDXF)
					{
						((IDXF)Grphc).DxfExport(sbText);
					}
				}
			}

			sbText.AppendLine("  0");
			sbText.AppendLine("ENDSEC");
			sbText.AppendLine("  0");
			sbText.AppendLine("EOF");

			// WriteLine adds one extra line break after EOF.
			StreamWriter sRead = new StreamWriter(FileName);
			sRead.WriteLine(sbText.ToString());
			sRead.Close();
            
		}

		public static string ExportPoint(int PointIndex, esgPoint point)
		{
			StringBuilder sb = new StringBuilder();
			if (SwapXY)
			{
				// The code is "1" or "2" followed by the index, so index 0 writes 10/20 and index
				// 1 writes 11/21. With SwapXY set, the Y value goes under the X code.
				sb.AppendLine(string.Format("1{0}",PointIndex));
				// The invariant culture always writes '.' as the decimal point, whatever the
				// machine's culture.
				sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,"{0}",point.Y));
				sb.AppendLine(string.Format("2{0}",PointIndex));
				// The last value has no line break, so the caller ends the line.
				sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture,"{0}",point.X));
			}
			else
			{
				sb.AppendLine(string.Format("1{0}",PointIndex));
				sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,"{0}",point.X));
				sb.AppendLine(string.Format("2{0}",PointIndex));
				sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture,"{0}",point.Y));	
			}
			return sb.ToString();
		}

		/// <summary>
		/// Static, so handles keep rising across every export in the process. The first call
		/// returns 1001.
		/// </summary>
		private static int _intDBHandle = 1000;
		public static string DatabaseHandle()
		{
			_intDBHandle++;
			// Code 5 is the entity handle group. The code and the value are joined with CR LF into
			// two lines.
			return string.Format("5\r\n{0}",_intDBHandle);
		}
	}
}
