/*
 * A lazy singleton base. classType needs IDisposable and a public parameterless constructor.
 * ResetInstance disposes the current instance and clears it, so the next access to Instance builds
 * a new one.
 */
using System;

public class SingletonClass<classType> : IDisposable where classType : class , IDisposable , new () {

    protected static classType instance;

    protected SingletonClass() {
    }

    /// <summary>
    /// Created on first access.
    /// </summary>
    public static classType Instance {
        get {
            if (instance == null)
                instance = new classType();
            return instance;
        }
    }

    public virtual void Dispose() {
    }

    /// <summary>
    /// Calling this with no instance does nothing; it never creates one just to dispose it.
    /// </summary>
    public static void ResetInstance() {
        if (instance != null) {
            instance.Dispose();
            instance = null;
        }
    }
}
