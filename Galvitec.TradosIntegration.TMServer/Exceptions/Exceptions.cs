/*
 * Declares the exception types for translation memory server resources: five internal ones for
 * persisting, removing, loading, name-length and internal failures, and three public ones for
 * duplicate and missing resources. Three also implement the memberless
 * StackTraceInvisibleException marker.
 */
using System;

namespace Galvitec.TradosIntegration.TMServer.Exceptions; 

internal class ResourcePersistingException : Exception {
	public ResourcePersistingException( string message, Exception innerException ) : base( message, innerException ) { }
}

internal class ResourceRemovingException : Exception {
	public ResourceRemovingException( string message, Exception innerException ) : base( message, innerException ) { }
	/// <summary>
	/// This overload is for removal failures with no underlying exception to wrap.
	/// </summary>
	public ResourceRemovingException( string message ) : base( message ) { }
}

internal class TradosInternalException : Exception {
	public TradosInternalException( string message, Exception innerException ) : base( message, innerException ) { }
}

/// <summary>
/// Implements the marker interface next to Exception, which marks it as an expected error.
/// </summary>
internal class ResourcesLoadingException : Exception, StackTraceInvisibleException {
	public ResourcesLoadingException( string message, Exception innerException ) : base( message, innerException ) { }
	public ResourcesLoadingException( string message ) : base( message ) { }
}
	
internal class ResourceNameTooLongException : Exception, StackTraceInvisibleException {
	public ResourceNameTooLongException( string message, Exception innerException ) : base( message, innerException ) { }
}

/// <summary>
/// Marks an expected error: the caller gets its message as TMServerExpectedFault, without a stack
/// trace.
/// </summary>
public interface StackTraceInvisibleException {
}

public class TranslationMemoryAlreadyExistsException : Exception {
	/// <summary>
	/// A null organization reads as "any customer", so name X with null gives "Translation memory X
	/// already exists for any customer."
	/// </summary>
	public TranslationMemoryAlreadyExistsException( string name, string organization )
		: base( $"Translation memory {name} already exists for {organization ?? "any customer"}." ) { }
}

public class TermBaseAlreadyExistsException : Exception {
	public TermBaseAlreadyExistsException( string name, string organization )
		: base( $"Termbase {name} already exists for {organization ?? "any customer"}." ) { }
}

/// <summary>
/// The only public exception that also carries the marker interface.
/// </summary>
public class ResourceNotFoundException : Exception, StackTraceInvisibleException {
	public ResourceNotFoundException( string message ) : base( message ) { }
}
