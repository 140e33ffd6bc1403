/*
 * Lets an object expose a settable WeakReference to itself.
 */
using System;


public interface IWeakable
{
    WeakReference weakSelfReference { get; set; }
}
