using System.Collections;

namespace DomainRegistration;

/// <summary>State shared by all requests of the application.</summary>
public static class SharedState
{
	public static Hashtable SharedTable;
}
