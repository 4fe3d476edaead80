// The designer's forms are internal; its tests drive them directly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("TransformationUI.Tests")]
