/*
 * Generic clone contract whose Clone returns the implementing type T.
 */
using System;

namespace dateAstronomy
{
    public interface ICloneable<T>
    {
        T Clone();
    }
}
