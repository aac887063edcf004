using System;

namespace de.ixvivia.Charis.Objects;

/// <summary>
/// Marks a static method that creates a new object of its class with default values.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class CreationAttribute : System.Attribute;
