/*
 * Implementers append their DXF export text into a shared StringBuilder.
 */
using System;
using System.Text;

namespace MiraRa
{
    public interface IDXF
    {
        void DxfExport(StringBuilder Buffer);
    }

}
