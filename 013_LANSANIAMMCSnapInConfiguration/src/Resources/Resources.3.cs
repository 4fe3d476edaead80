/*
 * Maps fixed resource keys to strings, with one small class per key, and hands every lookup to
 * CommonResourceFormatter.GetString. Each class reaches its key in three ways: a static GetString
 * for direct calls, and the two IStringResource methods for code that holds the resource as an
 * interface value. The GetResource overload that takes arguments sends a null array to the
 * key-only formatter overload. Any other array goes to the overload that takes arguments, even an
 * empty one. No class keeps state or caches a result, so calls may come in any order and each call
 * does a fresh lookup. Only CorrelationNode.Delete.Question and
 * CorrelationNode.PropertySheet.Caption have a static accessor that requires one argument.
 */
using System.Resources;
using System.Text;
using LANSANIA.MMC.Library;
using System.Security;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "ConigurationReportsNode.DisplayName", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_ConigurationReportsNode_DisplayName : IStringResource {
        /// <summary>
        /// This static accessor needs no instance. It and both GetResource overloads repeat the
        /// same literal key, so renaming the entry means changing all three literals in the class.
        /// If one is missed, the static path and the interface path read different entries.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("ConigurationReportsNode.DisplayName");
        }
        /// <summary>
        /// A call written as GetResource() with no arguments binds to this parameterless overload,
        /// because C# prefers a candidate that needs no params expansion. The array overload is
        /// reached only when the caller supplies at least one argument or an array.
        /// </summary>
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("ConigurationReportsNode.DisplayName");
        }

        /// <summary>
        /// The branch taken depends on how the caller writes the call. GetResource(null) passes a
        /// null array and takes the key-only path. GetResource((object)null) wraps the null in a
        /// one-element array and takes the argument path. GetResource(new object[0]) passes an
        /// empty but non-null array, which also takes the argument path.
        /// </summary>
        public string GetResource (params object[] args)
        {
            // The null test keeps a null array away from the argument-taking overload. A caller
            // with no arguments at hand can pass null and get the same result as the parameterless
            // GetResource.
            if (args == null) {
                return CommonResourceFormatter.GetString ("ConigurationReportsNode.DisplayName");
            }
            // The array is handed on as received. For example, GetResource("a", 2) arrives here as
            // the two-element array {"a", 2}. Passing an existing object[] forwards that same
            // array object rather than wrapping it in another.
            return CommonResourceFormatter.GetString ("ConigurationReportsNode.DisplayName", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationNode.Bidirectional", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationNode_Bidirectional : IStringResource {
        /// <summary>
        /// The class has no fields, so every instance is interchangeable. The key is a compile-time
        /// literal, so any instance of this class resolves the same entry on every call.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.Bidirectional");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.Bidirectional");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationNode.Bidirectional");
            }
            return CommonResourceFormatter.GetString ("CorrelationNode.Bidirectional", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationNode.Delete.Caption", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationNode_Delete_Caption : IStringResource {
        /// <summary>
        /// This key is distinct from the plain "Delete" key that Resource_Delete resolves further
        /// down. Each class resolves only its own literal key and never falls back to another
        /// entry.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.Delete.Caption");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.Delete.Caption");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationNode.Delete.Caption");
            }
            return CommonResourceFormatter.GetString ("CorrelationNode.Delete.Caption", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationNode.Delete.Question", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationNode_Delete_Question : IStringResource {
        /// <summary>
        /// Unlike the parameterless static accessors around it, this one takes exactly one
        /// argument, so callers of the static path must supply a value. A null arg0 is still sent
        /// on as the single element of a non-null array.
        /// </summary>
        public static string GetString (object arg0)
        {
            // The local key holds the literal for this path only. The two GetResource methods
            // below write the same text inline, so all three must stay identical for the static
            // and interface paths to read one entry.
            string key = "CorrelationNode.Delete.Question";
            // The array is sized for exactly one argument. For example, GetString("X") produces
            // the array {"X"}.
            object[] __args = new object[1];
            __args [0] = arg0;
            // This path always uses the argument-taking overload, even when arg0 is null.
            // GetResource(params object[]) switches to the key-only overload only when the whole
            // array is null.
            return CommonResourceFormatter.GetString (key, __args);
        }
        /// <summary>
        /// This overload reads the entry through the key-only call and supplies no argument, so it
        /// skips the one-argument shape that the static accessor enforces.
        /// </summary>
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.Delete.Question");
        }

        /// <summary>
        /// This is the interface route that matches the static accessor. An instance call such as
        /// GetResource("X") reaches the argument branch with the same one-element layout that
        /// GetString("X") builds by hand.
        /// </summary>
        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationNode.Delete.Question");
            }
            return CommonResourceFormatter.GetString ("CorrelationNode.Delete.Question", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationNode.EditCorrelation", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationNode_EditCorrelation : IStringResource {
        /// <summary>
        /// This key and CorrelationNode.EditCorrelation.Hint in the next class are separate
        /// entries. The Hint key adds ".Hint" to this one, and its class name adds "_Hint" in the
        /// same way.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.EditCorrelation");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.EditCorrelation");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationNode.EditCorrelation");
            }
            return CommonResourceFormatter.GetString ("CorrelationNode.EditCorrelation", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationNode.EditCorrelation.Hint", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationNode_EditCorrelation_Hint : IStringResource {
        /// <summary>
        /// Each class name is "Resource_" followed by the key with every dot replaced by an
        /// underscore. For example, CorrelationNode.EditCorrelation.Hint becomes
        /// Resource_CorrelationNode_EditCorrelation_Hint, so the class for any given key can be
        /// found by applying that rule.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.EditCorrelation.Hint");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.EditCorrelation.Hint");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationNode.EditCorrelation.Hint");
            }
            return CommonResourceFormatter.GetString ("CorrelationNode.EditCorrelation.Hint", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationNode.Number", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationNode_Number : IStringResource {
        /// <summary>
        /// The static accessor here passes no arguments. A caller that needs to supply arguments
        /// for this key must create an instance and call GetResource(params object[]).
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.Number");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.Number");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationNode.Number");
            }
            return CommonResourceFormatter.GetString ("CorrelationNode.Number", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationNode.PropertySheet.Caption", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationNode_PropertySheet_Caption : IStringResource {
        /// <summary>
        /// This is the second of the two one-argument static accessors. Like the
        /// CorrelationNode.Delete.Question accessor, it wraps arg0 in a one-element array before
        /// the lookup.
        /// </summary>
        public static string GetString (object arg0)
        {
            string key = "CorrelationNode.PropertySheet.Caption";
            object[] __args = new object[1];
            __args [0] = arg0;
            // GetString(null) here sends {null}, not a null array. So unlike an instance call
            // GetResource(null), it does not fall back to the key-only overload.
            return CommonResourceFormatter.GetString (key, __args);
        }
        /// <summary>
        /// This parameterless route returns the entry without supplying the argument that the
        /// static accessor insists on.
        /// </summary>
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.PropertySheet.Caption");
        }

        /// <summary>
        /// An instance call with one object, such as GetResource(someObject), reaches this overload
        /// with the same one-element layout that GetString(someObject) builds.
        /// </summary>
        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationNode.PropertySheet.Caption");
            }
            return CommonResourceFormatter.GetString ("CorrelationNode.PropertySheet.Caption", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationNode.Text", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationNode_Text : IStringResource {
        /// <summary>
        /// The class is internal, so only code in the same assembly can reference it by name.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.Text");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.Text");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationNode.Text");
            }
            return CommonResourceFormatter.GetString ("CorrelationNode.Text", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationNode.Unidirectional", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationNode_Unidirectional : IStringResource {
        /// <summary>
        /// This key and CorrelationNode.Bidirectional above are two separate entries, and each
        /// class reads only its own.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.Unidirectional");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationNode.Unidirectional");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationNode.Unidirectional");
            }
            return CommonResourceFormatter.GetString ("CorrelationNode.Unidirectional", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "Correlations", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_Correlations : IStringResource {
        /// <summary>
        /// This key has a single segment with no dot, so the class name has no underscore after the
        /// Resource_ prefix.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("Correlations");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("Correlations");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("Correlations");
            }
            return CommonResourceFormatter.GetString ("Correlations", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.ColumnHeader.CorrelationType", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_ColumnHeader_CorrelationType : IStringResource {
        /// <summary>
        /// Every CorrelationsNode.ColumnHeader key, from CorrelationType through
        /// TargetIdentityProviderName, has its own class. The text for a column heading comes from
        /// the class whose name ends in that header's segment.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.CorrelationType");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.CorrelationType");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.CorrelationType");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.CorrelationType", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.ColumnHeader.Description", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_ColumnHeader_Description : IStringResource {
        /// <summary>
        /// This key is separate from the top-level "Description" key that Resource_Description
        /// resolves. Choosing the wrong class returns the other entry.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.Description");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.Description");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.Description");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.Description", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.ColumnHeader.Direction", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_ColumnHeader_Direction : IStringResource {
        /// <summary>
        /// Whatever CommonResourceFormatter returns for the key goes back to the caller unchanged.
        /// This class adds no fallback, trimming or caching around the call.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.Direction");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.Direction");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.Direction");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.Direction", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.ColumnHeader.Name", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_ColumnHeader_Name : IStringResource {
        /// <summary>
        /// GetString and the parameterless GetResource make the identical call, so code holding an
        /// IStringResource instance gets the same text as a direct static call.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.Name");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.Name");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.Name");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.Name", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.ColumnHeader.SourceApplication", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_ColumnHeader_SourceApplication : IStringResource {
        /// <summary>
        /// Each Source header key has a Target counterpart further down: SourceApplication with
        /// TargetApplication, SourceEntity with TargetEntity, SourceField with TargetField, and
        /// SourceIdentityProviderName with TargetIdentityProviderName. Each key in a pair is
        /// resolved by its own class.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceApplication");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceApplication");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceApplication");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceApplication", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.ColumnHeader.SourceEntity", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_ColumnHeader_SourceEntity : IStringResource {
        /// <summary>
        /// No method here catches exceptions, so any exception thrown by the formatter lookup
        /// reaches the caller of GetString or GetResource unchanged.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceEntity");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceEntity");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceEntity");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceEntity", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.ColumnHeader.SourceField", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_ColumnHeader_SourceField : IStringResource {
        /// <summary>
        /// The argument array is passed through without any check of its length or contents.
        /// Whether extra or missing arguments matter is left entirely to CommonResourceFormatter.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceField");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceField");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceField");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceField", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.ColumnHeader.SourceIdentityProviderName", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_ColumnHeader_SourceIdentityProviderName : IStringResource {
        /// <summary>
        /// The dot-to-underscore naming rule holds for long keys too.
        /// CorrelationsNode.ColumnHeader.SourceIdentityProviderName maps to the class name that
        /// follows after Resource_.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceIdentityProviderName");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceIdentityProviderName");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceIdentityProviderName");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.SourceIdentityProviderName", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.ColumnHeader.TargetApplication", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_ColumnHeader_TargetApplication : IStringResource {
        /// <summary>
        /// This is the Target counterpart of the SourceApplication header above, and it reads a key
        /// of its own.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetApplication");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetApplication");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetApplication");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetApplication", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.ColumnHeader.TargetEntity", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_ColumnHeader_TargetEntity : IStringResource {
        /// <summary>
        /// None of these methods touches shared state in this file, so any concern about concurrent
        /// calls rests with CommonResourceFormatter.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetEntity");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetEntity");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetEntity");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetEntity", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.ColumnHeader.TargetField", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_ColumnHeader_TargetField : IStringResource {
        /// <summary>
        /// This is the Target counterpart of the SourceField header and is resolved on its own.
        /// Swapping the two classes would swap the two column headings.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetField");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetField");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetField");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetField", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.ColumnHeader.TargetIdentityProviderName", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_ColumnHeader_TargetIdentityProviderName : IStringResource {
        /// <summary>
        /// This is the last of the ColumnHeader keys in this group. It pairs with
        /// SourceIdentityProviderName, and its class name follows the same naming rule.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetIdentityProviderName");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetIdentityProviderName");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetIdentityProviderName");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.ColumnHeader.TargetIdentityProviderName", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.DisplayName", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_DisplayName : IStringResource {
        /// <summary>
        /// This key uses the plural CorrelationsNode prefix, while the earlier CorrelationNode keys
        /// use the singular. The two prefixes are different key families, so class names must be
        /// matched character for character.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.DisplayName");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.DisplayName");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.DisplayName");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.DisplayName", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.NewMenu.NewCorrelation", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_NewMenu_NewCorrelation : IStringResource {
        /// <summary>
        /// This menu entry and its ".Hint" companion in the next class are looked up separately, so
        /// the menu text and its hint text can differ independently.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.NewMenu.NewCorrelation");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.NewMenu.NewCorrelation");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.NewMenu.NewCorrelation");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.NewMenu.NewCorrelation", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.NewMenu.NewCorrelation.Hint", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_NewMenu_NewCorrelation_Hint : IStringResource {
        /// <summary>
        /// The ".Hint" suffix sits at the end of the key, so the class name ends in "_Hint". That
        /// mirrors the EditCorrelation pair further up.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.NewMenu.NewCorrelation.Hint");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.NewMenu.NewCorrelation.Hint");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.NewMenu.NewCorrelation.Hint");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.NewMenu.NewCorrelation.Hint", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.NoCorrelation.Text", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_NoCorrelation_Text : IStringResource {
        /// <summary>
        /// This key and NoCorrelation.Title in the next class are separate entries, and each class
        /// resolves only one of them.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.NoCorrelation.Text");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.NoCorrelation.Text");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.NoCorrelation.Text");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.NoCorrelation.Text", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationsNode.NoCorrelation.Title", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationsNode_NoCorrelation_Title : IStringResource {
        /// <summary>
        /// A caller showing both title and text makes two lookups, one through this class and one
        /// through the Text class above. Nothing here combines them.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.NoCorrelation.Title");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationsNode.NoCorrelation.Title");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationsNode.NoCorrelation.Title");
            }
            return CommonResourceFormatter.GetString ("CorrelationsNode.NoCorrelation.Title", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationType.ExpressionBased", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationType_ExpressionBased : IStringResource {
        /// <summary>
        /// This key and CorrelationType.TableBased below are separate entries. Each needs its own
        /// class when the type's display text is chosen.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationType.ExpressionBased");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationType.ExpressionBased");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationType.ExpressionBased");
            }
            return CommonResourceFormatter.GetString ("CorrelationType.ExpressionBased", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "CorrelationType.TableBased", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_CorrelationType_TableBased : IStringResource {
        /// <summary>
        /// This static accessor takes no arguments, like most in this file. Only the
        /// Delete.Question and PropertySheet.Caption accessors require one.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("CorrelationType.TableBased");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("CorrelationType.TableBased");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("CorrelationType.TableBased");
            }
            return CommonResourceFormatter.GetString ("CorrelationType.TableBased", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "Created", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_Created : IStringResource {
        /// <summary>
        /// This is a single-segment key like "Correlations", so the class name is just Resource_
        /// plus the key.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("Created");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("Created");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("Created");
            }
            return CommonResourceFormatter.GetString ("Created", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "DashboardsNode.DisplayName", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_DashboardsNode_DisplayName : IStringResource {
        /// <summary>
        /// This key sits under the DashboardsNode prefix, which is separate from the
        /// CorrelationNode and CorrelationsNode families, and it maps by the same dot-to-underscore
        /// rule.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("DashboardsNode.DisplayName");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("DashboardsNode.DisplayName");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("DashboardsNode.DisplayName");
            }
            return CommonResourceFormatter.GetString ("DashboardsNode.DisplayName", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "Delete", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_Delete : IStringResource {
        /// <summary>
        /// This is the general "Delete" key. The "CorrelationNode.Delete.Caption" and
        /// "CorrelationNode.Delete.Question" keys resolve through their own classes and are not
        /// affected by this one.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("Delete");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("Delete");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("Delete");
            }
            return CommonResourceFormatter.GetString ("Delete", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "Description", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_Description : IStringResource {
        /// <summary>
        /// This top-level key is distinct from CorrelationsNode.ColumnHeader.Description, and each
        /// class reads only its own entry.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("Description");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("Description");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("Description");
            }
            return CommonResourceFormatter.GetString ("Description", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "DisplayNameEmpty", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_DisplayNameEmpty : IStringResource {
        /// <summary>
        /// This key and DisplayNameEmpty.Caption in the next class are separate entries. Code that
        /// needs both the message and its caption looks each one up through its own class.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("DisplayNameEmpty");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("DisplayNameEmpty");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("DisplayNameEmpty");
            }
            return CommonResourceFormatter.GetString ("DisplayNameEmpty", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "DisplayNameEmpty.Caption", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_DisplayNameEmpty_Caption : IStringResource {
        /// <summary>
        /// The ".Caption" suffix makes this a distinct key from DisplayNameEmpty. A lookup on one
        /// never returns the other's text.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("DisplayNameEmpty.Caption");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("DisplayNameEmpty.Caption");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("DisplayNameEmpty.Caption");
            }
            return CommonResourceFormatter.GetString ("DisplayNameEmpty.Caption", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "Document", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_Document : IStringResource {
        /// <summary>
        /// The keys "Document" and "Documents" differ by one character. Each class reads only its
        /// exact literal, so choosing the wrong one returns the other entry.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("Document");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("Document");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("Document");
            }
            return CommonResourceFormatter.GetString ("Document", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "Documents", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_Documents : IStringResource {
        /// <summary>
        /// This is the plural companion of "Document" above, resolved through its own class.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("Documents");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("Documents");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("Documents");
            }
            return CommonResourceFormatter.GetString ("Documents", args);
        }
    }

    /// <summary>
    ///   Bietet Zugriff auf den Ressourceneintrag "Edit", der von IStringResource zurückgegeben wird.
    /// </summary>
    internal class Resource_Edit : IStringResource {
        /// <summary>
        /// As with every class here, a call with arguments uses the formatter overload that takes
        /// arguments. A null array uses the key-only overload, the same one that GetString calls.
        /// </summary>
        public static string GetString ()
        {
            return CommonResourceFormatter.GetString ("Edit");
        }
        public string GetResource ()
        {
            return CommonResourceFormatter.GetString ("Edit");
        }

        public string GetResource (params object[] args)
        {
            if (args == null) {
                return CommonResourceFormatter.GetString ("Edit");
            }
            return CommonResourceFormatter.GetString ("Edit", args);
        }
    }
}
