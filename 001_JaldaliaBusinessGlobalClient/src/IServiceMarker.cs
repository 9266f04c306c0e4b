namespace Jaldalia.Business.Global.Client;

/// <summary>
/// Has no members. Every concrete class in this assembly that carries it is registered as a
/// transient by its own type (see Installers/ServiceInstaller.cs).
/// </summary>
public interface IServiceMarker
{
}

/// <summary>
/// Has no members. Every concrete class in this assembly that carries it is registered as scoped
/// by its own type, after the transient scan, so the scoped registration wins.
/// </summary>
public interface IScopedServiceMarker
{
}
