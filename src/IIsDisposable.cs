/*
 * Extends IDisposable with an IsDisposed flag that can be read and set.
 */
using System;

namespace Physics_Playground
{
    public interface IIsDisposable : IDisposable
    {
        bool IsDisposed { get; set; }
    }
}
