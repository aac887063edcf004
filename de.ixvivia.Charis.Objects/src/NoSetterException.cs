/*
 * Exception that names a property lacking a setter, wrapping the underlying cause.
 */
using System;

namespace de.ixvivia.Charis.Objects;

public class NoSetterException(string propertyName, Exception innerException) : Exception(propertyName + " has no setter", innerException);
