using LANSANIA.Adapter.Integration;

// The server's assembly source reflects only assemblies that carry this attribute.
[assembly: AisAssembly]
