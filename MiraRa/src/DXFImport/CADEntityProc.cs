/*
 * Callback for visiting DXF entities, plus value structs holding an iteration transform and a
 * float rectangle with z bounds.
 */
namespace DXFImport
{
	public delegate void CADEntityProc(DXFEntity Ent);
	public struct CADIterate
	{
		public DXFMatrix matrix;
		public DXFInsert Insert;
		public SFPoint Scale;
	} 
	public struct FRect
	{
		public float left;
		public float top;
		public float z1;
		public float right; 
		public float bottom; 
		public float z2;
		public SFPoint topLeft;
		public SFPoint bottomRight;
	}
}
