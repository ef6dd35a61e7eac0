/*
 * Lists the two transducer shapes, with Round as 0 and Square as 1.
 */
using ZennoRia.UTObjects.Traditional;
using MiraRa;

namespace ZennoRia.UTObjects.Traditional
{
    public enum UTTransducerType
    {
        Round,
        Square
    }
}
