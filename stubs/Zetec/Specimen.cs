// A stand-in for the outside host program (its specimen and material managers), written from the
// plug-in's calls. It keeps the specimen it is given so that it can be read back.
using Zetec.Core.MathUtilities;
using Zetec.Core.Units;

namespace Zetec.Core.SpecimenManager
{
	public class Material
	{
		public enum MaterialState { Fluid, Solid }

		public string Name { get; set; }
		public double MaterialDensity { get; set; }
		public Velocity SoundVelocityLongitudinal { get; set; }
		public Velocity SoundVelocityTransversal { get; set; }
		public MaterialState State { get; set; }
	}

	public abstract class SpecimenShape
	{
		public Point3D Translation { get; private set; }
		public void SetTranslation(Point3D translation) { Translation = translation; }
	}

	public class SpecimenShapeFlat : SpecimenShape
	{
		public Distance Height { get; set; }
		public Distance Length { get; set; }
		public Distance Width { get; set; }
		public Material PlateMaterial { get; set; }
	}

	public class WeldVShape
	{
		public Distance GapBetweenComponents { get; set; }
		public Angle UpperWeldAngle { get; set; }
		public Distance WeldCapHeight { get; set; }
	}

	public class SpecimenShapePlateButtWeld : SpecimenShape
	{
		public Material Plate1Material { get; set; }
		public Distance Plate1Width { get; set; }
		public Material Plate2Material { get; set; }
		public Distance Plate2Width { get; set; }
		public Distance PlatesThickness { get; set; }
		public Distance WeldLength { get; set; }
		public WeldVShape WeldParameter { get; set; }
		public Material WeldMaterial { get; set; }
	}

	public interface ISpecimen
	{
		string Name { get; set; }
		SpecimenShape SpecimenShapeParameters { get; set; }
	}

	public class Specimen : ISpecimen
	{
		public string Name { get; set; }
		public SpecimenShape SpecimenShapeParameters { get; set; }
	}
}

namespace Zetec.MaterialManager
{
	public enum MaterialState { Fluid, Solid }

	public class Material
	{
		public string Name { get; set; }
		public double MaterialDensity { get; set; }
		public MaterialState State { get; set; }
	}

	public interface IMaterialManager
	{
		Material GetMaterial(string name);
	}

	// The stand-in's library has no data: every name is a solid of unknown (zero) density.
	public class MaterialLibrary : IMaterialManager
	{
		public Material GetMaterial(string name) { return new Material { Name = name, State = MaterialState.Solid }; }
	}
}
