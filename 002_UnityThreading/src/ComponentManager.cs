using System.Collections.Generic;

/// <summary>
/// A list of components of one kind.
/// </summary>
public class ComponentManager<T> : List<T>
{
}
