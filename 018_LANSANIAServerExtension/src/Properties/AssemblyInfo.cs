using LANSANIA.Adapter.Integration;

[assembly: AisAssembly]
