using System.Collections.Generic;
using MiraRa;

namespace ZennoRia
{
    public static class BeamTreeExtensions
    {
        /// <summary>
        /// The nodes of the beam's main path in the beamset's wave mode: the first refraction into
        /// the piece, then shear or compression refractions, else reflections, to the end.
        /// </summary>
        public static BeamNodePath GetBeamNodePathFromBeamset(this BeamTree tree, VelocityModes mode)
        {
            List<BeamNode> nodes = new List<BeamNode>();
            BeamNode node = tree.RootNode;
            bool shear = mode == VelocityModes.Shear;
            while (node != null)
            {
                nodes.Add(node);
                if (nodes.Count == 1) node = node.RefractCompressNode;
                else if (shear) node = node.RefractShearNode ?? node.ReflectShearNode;
                else node = node.RefractCompressNode ?? node.ReflectCompressNode;
            }
            return new BeamNodePath(tree, nodes);
        }
    }
}
