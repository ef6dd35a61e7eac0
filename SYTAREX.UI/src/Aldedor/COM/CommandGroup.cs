/*
 * Exposes one static Guid field, CGID_MSHTML, for other code to reference.
 */
using System;

namespace Aldedor.COM
{
    class CommandGroup
    {
        public static Guid CGID_MSHTML = new Guid("de4ba900-59ca-11cf-9592-444553540000");
    }
}
