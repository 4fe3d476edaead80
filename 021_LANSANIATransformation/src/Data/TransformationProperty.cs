/*
 * Models one node of a schema tree as a chain of TransformationProperty objects. Each object wraps
 * an IAisNodeType and a link to its parent, and answers path, collection and type questions about
 * that node. Paths are built by walking the parent chain up to the root and are cached in fields
 * that Update clears when Parent or Name is set. A full path locates the node from the document
 * root. A short path stops below the nearest collection ancestor so it can be resolved inside one
 * collection item. Both are handed to TransformationPropertyNavigator to read or create nodes in
 * an AisDocument, and static helpers check and perform AisType conversions, parse text into typed
 * values and wrap strings in UTF-8 Base64.
 */
using System;
using System.Collections;
using System.Text;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;



namespace LANSANIA.Transformation.Data
{
    /// <summary>
    /// A node's identity is its schema type object plus its slash-separated path. Equality, hashing
    /// and the overloaded operators are all built on that pair, so two separately built chains
    /// describing the same position compare equal.
    /// </summary>
    [Serializable]
    public class TransformationProperty : ICloneable
    {
        #region Private Fields

        /// <summary>
        /// Link to the enclosing node; null marks the root. Every path, index and collection lookup
        /// walks this chain upward.
        /// </summary>
        private TransformationProperty parent;

        /// <summary>
        /// Cache for GetCollectionProperties(); null means not yet computed. Update resets it to
        /// null.
        /// </summary>
        private TransformationProperty[] collectionProperties;

        /// <summary>
        /// Cached full path; an empty string means not yet built. GetPath fills it and Update
        /// clears it.
        /// </summary>
        private string fullPath = string.Empty;
        /// <summary>
        /// Cached short path, empty until GetShortPath first builds it. Update does not touch this
        /// field, so once built it stays as it is.
        /// </summary>
        private string shortPath = string.Empty;
        /// <summary>
        /// -1 means not yet computed. CollectionDepth stores the count here on first read and
        /// Update does not reset it.
        /// </summary>
        private int collectionDepth = -1;

        /// <summary>
        /// Schema type this node stands for. It is never reassigned after construction and Clone
        /// passes the same object to the copy, so clones share it.
        /// </summary>
        IAisNodeType propertyType;

        /// <summary>
        /// Segment used for this node in full paths and in ancestors' short-path segments. It
        /// starts as the type's Name but can be set independently.
        /// </summary>
        private string name;

        /// <summary>
        /// Exposed through IsConstant and copied by Clone; nothing else in this class reads it.
        /// </summary>
        private bool isConstant = false;
        private string caption;
        /// <summary>
        /// Public field read by HasFunctoid and copied by Clone; no other member here depends on
        /// it.
        /// </summary>
        public string Functoid;

        /// <summary>
        /// Excluded from serialization. PropertyInformation overwrites it on every read, so it only
        /// ever holds the most recent wrapper.
        /// </summary>
        [NonSerialized]
        private TransformationPropertyInformation information;

        /// <summary>
        /// Cached dotted position string from BuildIndex; an empty string means it must be rebuilt.
        /// Update clears it.
        /// </summary>
        private string index = string.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the TransformationProperty class.
        /// </summary>
        public TransformationProperty()
        {
        }

        /// <summary>
        /// Name and Caption are taken from the type, so a null type throws here. The Parent setter
        /// runs Update, which clears the caches before any path is asked for.
        /// </summary>
        public TransformationProperty(TransformationProperty parent, IAisNodeType type)
        {
            Parent = parent;
            propertyType = type;
            name = type.Name;
            caption = type.Caption;
            Update();
        }


        #endregion

        #region Public Members
        /// <summary>
        /// Setting the parent clears this node's own cached full path, index and collection list.
        /// Children already built under this node keep their own caches until their Parent or Name
        /// is set again.
        /// </summary>
        public TransformationProperty Parent
        {
            get { return parent; }
            set
            {
                parent = value;
                Update();
            }
        }

        /// <summary>
        /// Read-only. Members such as IsAisProperty, IsCollection and Equals dereference it, so
        /// they throw on an instance made with the parameterless constructor.
        /// </summary>
        public IAisNodeType Type
        {
            get
            {
                return propertyType;
            }
        }

        /// <summary>
        /// Full root-to-node path using "/" as separator. For a chain Root &gt; Orders &gt; Order
        /// &gt; Amount it reads "/Root/Orders/Order/Amount".
        /// </summary>
        public string Path
        {
            get
            {
                return GetPath("/");
            }
        }

        /// <summary>
        /// Distinguishes leaf or value-carrying properties from other node kinds. The casts to
        /// AisPropertyType elsewhere in this class are guarded by this test.
        /// </summary>
        public bool IsAisProperty
        {
            get
            {
                return Type.Type == AisNodeType.Property;
            }
        }

        /// <summary>
        /// True only for properties whose value is not a Collection or a Document, so a nested
        /// container never counts as simple even though it is a property.
        /// </summary>
        public bool IsSimpleType
        {
            get
            {
                // The IsAisProperty check runs first, so the cast to AisPropertyType is only
                // reached for property nodes.
                return (IsAisProperty && ((AisPropertyType)Type).ValueType != AisType.Collection && ((AisPropertyType)Type).ValueType != AisType.Document);
            }
        }

        public bool IsCollection
        {
            get
            {
                return IsOfType(AisType.Collection);
            }
        }

        public bool IsDocument
        {
            get
            {
                return IsOfType(AisType.Document);
            }
        }

        /// <summary>
        /// Counts collection-typed ancestors only; the node itself is not counted. In Root &gt;
        /// Orders(collection) &gt; Order &gt; Lines(collection) &gt; Qty, Qty has depth 2 and Lines
        /// has depth 1.
        /// </summary>
        public int CollectionDepth
        {
            get
            {
                // The negative sentinel makes the parent walk happen once; later reads return the
                // stored count.
                if (collectionDepth < 0)
                {
                    int j = 0;
                    for (TransformationProperty p = Parent; p != null; p = p.Parent)
                    {
                        if (p.IsCollection)
                        {
                            j++;
                        }
                    }
                    collectionDepth = j;
                }
                return collectionDepth;

            }
        }

        /// <summary>
        /// Returns false rather than throwing for non-property nodes, since the cast is
        /// short-circuited by IsAisProperty.
        /// </summary>
        public bool IsOfType(AisType valueType)
        {
            return (IsAisProperty && ((AisPropertyType)Type).ValueType == valueType);
        }

        /// <summary>
        /// Same result as GetPath, for callers that want the path with a separator other than "/".
        /// </summary>
        public string ToString(string seperator)
        {
            return GetPath(seperator);
        }

        /// <summary>
        /// Builds the path relative to the nearest collection ancestor, which is itself left out.
        /// For Root &gt; Orders(collection) &gt; Order &gt; Amount this gives "/Order/Amount",
        /// while the full path is "/Root/Orders/Order/Amount".
        /// </summary>
        public string GetShortPath(string seperator)
        {
            TransformationProperty current = this;
            // The cache always stores the slash form; other separators are applied on each call.
            if (shortPath == string.Empty)
            {
                // The first segment comes from the schema type's Name, while ancestor segments use
                // each ancestor's Name property, so a renamed node still appears here under its
                // type name.
                string currentPath = "/" + current.Type.Name;
                current = current.Parent;
                while (current != null)
                {
                    // Stopping at the first collection means the result addresses a node inside a
                    // single collection item. With no collection ancestor the walk reaches the
                    // root and matches the full path, apart from the first segment.
                    if (current.IsCollection)
                    {
                        break;
                    }
                    currentPath = "/" + current.Name + currentPath;
                    current = current.Parent; ;
                }
                shortPath = currentPath;
            }

            if (seperator == "/")
            {
                return shortPath;
            }
            else
            {
                // With "." the short path "/Order/Amount" becomes ".Order.Amount"; the leading
                // separator is kept.
                return shortPath.Replace("/", seperator);
            }
        }

        /// <summary>
        /// Setting the name clears this node's cached full path, index and collection list, because
        /// all three are built from names.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                Update();
            }
        }

        /// <summary>
        /// Display text only; it takes part in no path, index or equality check, so setting it
        /// clears no caches.
        /// </summary>
        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
            }
        }

        /// <summary>
        /// Prepends "/" plus each ancestor's Name up to the root. A root named "Root" yields
        /// "/Root", and a child "Order" under it yields "/Root/Order".
        /// </summary>
        public string GetPath(string seperator)
        {
            TransformationProperty current = this;
            // The path is built once and reused until Update empties it; an ancestor's later
            // rename does not reach this cache.
            if (fullPath == string.Empty)
            {
                string currentPath = "/" + current.Name;
                current = current.Parent;
                while (current != null)
                {
                    currentPath = "/" + current.Name + currentPath;
                    current = current.Parent; ;
                }
                fullPath = currentPath;
            }

            if (seperator == "/")
            {
                return fullPath;
            }
            else
            {
                // With "." the full path "/Root/Order" becomes ".Root.Order".
                return fullPath.Replace("/", seperator);
            }
        }

        /// <summary>
        /// Lazily caches the top-down list of collection ancestors, outermost first. The same array
        /// instance is returned on each call until Update clears it, so callers share it.
        /// </summary>
        public TransformationProperty[] GetCollectionProperties()
        {
            if (collectionProperties == null)
            {
                collectionProperties = GetCollectionProperties(true);
            }

            return collectionProperties;
        }

        /// <summary>
        /// True when the argument is this node or lies below it. Appending "/" before the prefix
        /// test keeps "/Root/Order" from being treated as a parent of "/Root/OrderLine".
        /// </summary>
        public bool IsParentOf(TransformationProperty property)
        {
            return (property != null && (property.Path == Path || property.Path.StartsWith(Path + "/")));
        }

        /// <summary>
        /// Produces a copy with a freshly cloned parent chain, so every ancestor is a new object
        /// while the schema Type objects are shared. Path-based equality therefore still holds
        /// between a node and its clone, and each clone gets its own independent ancestors.
        /// </summary>
        public virtual object Clone()
        {
            // Starting with a null parent and attaching the cloned parent afterwards lets the
            // Parent setter run Update on the copy's caches.
            TransformationProperty p = new TransformationProperty(null, Type);
            p.Name = Name;
            p.Caption = Caption;
            p.Functoid = Functoid;
            p.isConstant = isConstant;
            if (Parent != null)
            {
                p.Parent = (TransformationProperty)Parent.Clone();
            }
            return p;
        }

        /// <summary>
        /// Dotted 1-based position of the node in the schema, built lazily. For example, the third
        /// child of the second child of a root reads "1.2.3".
        /// </summary>
        public string Index
        {
            get
            {
                if (index == string.Empty)
                {
                    index = BuildIndex();
                }
                return index;
            }
        }

        /// <summary>
        /// Builds a new TransformationPropertyInformation around this node on every read, so no
        /// state from a previous wrapper carries over between calls.
        /// </summary>
        public TransformationPropertyInformation PropertyInformation
        {
            get
            {

                information = new TransformationPropertyInformation(this);
                return information;

            }
        }

        /// <summary>
        /// Nearest collection-typed ancestor, or null when CollectionDepth is 0. This is the same
        /// node at which GetShortPath stops its walk.
        /// </summary>
        public TransformationProperty ParentCollection
        {
            get
            {
                // The depth check lets nodes without collection ancestors return null without
                // walking the chain.
                if (CollectionDepth > 0)
                {
                    for (TransformationProperty p = Parent; p != null; p = p.Parent)
                    {
                        if (p.IsCollection)
                        {
                            return p;
                        }
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// Treats a null field and an empty string alike as having no functoid.
        /// </summary>
        public bool HasFunctoid
        {
            get
            {
                return (Functoid != null && Functoid != string.Empty);
            }
        }


        #endregion

        #region Equality Functions
        /// <summary>
        /// Equal means same runtime class, the same type object by reference and the same full
        /// path. The Type comparison is done first so the path strings are only built when the
        /// types already match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (obj.GetType() != this.GetType()) return false;
            TransformationProperty other = (TransformationProperty)obj;

            // The operands are IAisNodeType interface references, so this compares object
            // identity, not schema contents.
            if (other.Type != Type) return false;    // Both point to the same data type object
            if (other.Path == Path) return true;    // And are at the same path

            return false;
        }

        /// <summary>
        /// XORs the type's hash with the parent's hash, which in turn recurses through every
        /// ancestor up to the root. Names take no part in the hash.
        /// </summary>
        public override int GetHashCode()
        {
            int res = Type.GetHashCode();
            if (parent != null)
            {
                res = res ^ parent.GetHashCode();
            }
            return res;
        }
        #endregion

        #region Internal Implementation

        /// <summary>
        /// Clears the caches that depend on Parent and Name; the setters call it so the next read
        /// rebuilds them. Short path and collection depth are not reset here.
        /// </summary>
        private void Update()
        {
            fullPath = string.Empty;
            collectionProperties = null;
            index = string.Empty;
        }

        /// <summary>
        /// Walks from this node up to the root and keeps each parent that is a Collection-typed
        /// property. With topDown each hit is inserted at position 0, so for Root &gt;
        /// A(collection) &gt; B(collection) &gt; C the result is [A, B]; otherwise it is [B, A].
        /// </summary>
        private TransformationProperty[] GetCollectionProperties(bool topDown)
        {
            ArrayList coll = new ArrayList();
            // The loop tests p.Parent rather than p, so this node itself is never included even
            // when it is a collection.
            for (TransformationProperty p = this; p.Parent != null; p = p.Parent)
            {
                if (p.Parent.Type.Type == AisNodeType.Property && ((AisPropertyType)p.Parent.Type).ValueType == AisType.Collection)
                {
                    if (topDown)
                    {
                        coll.Insert(0, p.Parent);
                    }
                    else
                    {
                        coll.Add(p.Parent);
                    }
                }
            }
            // An empty ArrayList produces an empty array, so a node without collection ancestors
            // yields a zero-length result.
            TransformationProperty[] res = (TransformationProperty[])coll.ToArray(typeof(TransformationProperty));
            if (res != null)
            {
                return res;
            }
            else
            {
                return new TransformationProperty[] { };
            }
        }

        /// <summary>
        /// Returns the full slash path, which is also the string IsParentOf and Equals compare.
        /// </summary>
        public override string ToString()
        {
            return Path;
        }

        /// <summary>
        /// The root always gets "1". Other nodes get their 1-based position among the parent type's
        /// ChildNodes, prefixed with the parent's Index and a dot.
        /// </summary>
        private string BuildIndex()
        {
            string res = "1";
            int i = 1;
            if (Parent != null)
            {
                i = 1;
                // Matches on both name and node kind, so a child that shares a name but has a
                // different kind is counted as a sibling before the match. If nothing matches, the
                // number ends up one past the last child.
                foreach (IAisNodeType type in Parent.Type.ChildNodes)
                {
                    if (type.Name == Name && Type.Type == type.Type)
                    {
                        break;
                    }
                    i++;
                }
                res = i.ToString();
            }
            if (Parent != null)
            {
                // Recursing through Parent.Index builds and caches every ancestor's index as a
                // side effect.
                res = Parent.Index + "." + res;
            }
            return res;

        }

        /// <summary>
        /// Returns the first node found by GetValues, or null when the navigator finds nothing.
        /// With createIfNull the navigator may create the node, so the result is then expected to
        /// be non-null.
        /// </summary>
        public IAisNode GetValue(AisDocument doc, FilterCriteriaDelegate matchCriteria, bool createIfNull)
        {
            IAisNode[] res = GetValues(doc, matchCriteria, createIfNull);

            if (res.Length > 0)
                return res[0];

            return null;
        }
        public IAisNode GetValue(AisDocument doc, bool createIfNull)
        {
            return GetValue(doc, null, createIfNull);
        }
        /// <summary>
        /// Same as GetValue but resolves the short path, so the document passed in is a single
        /// collection item, not the whole document.
        /// </summary>
        public IAisNode GetValueFromCollection(AisDocument collectionDoc, FilterCriteriaDelegate matchCriteria, bool createIfNull)
        {
            IAisNode[] res = GetValuesFromCollection(collectionDoc, matchCriteria, createIfNull);
            if (res.Length > 0)
                return res[0];
            return null;
        }

        public IAisNode GetValueFromCollection(AisDocument collectionDoc, bool createIfNull)
        {
            return GetValueFromCollection(collectionDoc, null, createIfNull);
        }
        /// <summary>
        /// Resolves this node's full path against the whole document; matchCriteria is passed on to
        /// the navigator to filter the hits.
        /// </summary>
        public IAisNode[] GetValues(AisDocument doc, FilterCriteriaDelegate matchCriteria, bool createIfNull)
        {
            return GetValues(doc, Path, createIfNull, matchCriteria);
        }

        /// <summary>
        /// Uses the short path, which starts just below the nearest collection ancestor, so
        /// collectionDoc must be the item document for that collection.
        /// </summary>
        public IAisNode[] GetValuesFromCollection(AisDocument collectionDoc, FilterCriteriaDelegate matchCriteria, bool createIfNull)
        {
            return GetValues(collectionDoc, GetShortPath("/"), createIfNull, matchCriteria);
        }

        /// <summary>
        /// Plain flag; setting it clears no caches.
        /// </summary>
        public bool IsConstant
        {
            get
            {
                return isConstant;
            }
            set
            {
                isConstant = value;
            }
        }

        #endregion

        #region Operator Functions
        /// <summary>
        /// Uses object.Equals against null rather than == so these checks do not call this operator
        /// again. A null left side with a non-null right side falls to y.Equals(x), which returns
        /// false because Equals rejects null.
        /// </summary>
        public static bool operator ==(TransformationProperty x, TransformationProperty y)
        {
            if (!object.Equals(x, null))
            {
                return x.Equals(y);
            }
            return (object.Equals(y, null) || y.Equals(x));
        }

        /// <summary>
        /// Defined as the exact negation of ==, so it keeps the same null handling.
        /// </summary>
        public static bool operator !=(TransformationProperty x, TransformationProperty y)
        {
            return !(x == y);
        }

        #endregion
        /// <summary>
        /// Both sides must be property nodes; non-property nodes never convert. The value types are
        /// then checked against the CanConvert table, and a null t throws.
        /// </summary>
        public bool CanConvertTo(TransformationProperty t)
        {
            return (IsAisProperty && t.IsAisProperty && CanConvert(((AisPropertyType)Type).ValueType, ((AisPropertyType)t.Type).ValueType));
        }

        /// <summary>
        /// Delegates to TransformationPropertyNavigator without a filter.
        /// </summary>
        public static IAisNode[] GetValues(AisDocument doc, string path, bool createIfNull)
        {
            return TransformationPropertyNavigator.GetValues(doc, path, createIfNull, null);
        }

        public static IAisNode[] GetValues(AisDocument doc, string path, bool createIfNull, FilterCriteriaDelegate matchCriteria)
        {
            return TransformationPropertyNavigator.GetValues(doc, path, createIfNull, matchCriteria);
        }

        #region Static Helpers
        /// <summary>
        /// Lists the permitted source-to-target pairs; identical types always pass. Boolean
        /// converts to the numerics and String but not to Byte. The numeric types convert among
        /// themselves, to Boolean and to String. String converts to everything except Binary, and
        /// any source missing from the switch, such as Collection or Document, converts only to
        /// itself.
        /// </summary>
        public static bool CanConvert(AisType source, AisType target)
        {
            if (source == target)
            {
                return true;
            }

            switch (source)
            {
                case AisType.Binary:
                    switch (target)
                    {
                        case AisType.Guid:
                        case AisType.Binary:
                        case AisType.String:
                            return true;
                    }

                    break;
                case AisType.Boolean:
                    switch (target)
                    {
                        case AisType.Boolean:
                        case AisType.Decimal:
                        case AisType.Double:
                        case AisType.Int:
                        case AisType.Long:
                        case AisType.Short:
                        case AisType.Single:
                        case AisType.String:
                            return true;
                    }

                    break;
                case AisType.Byte:
                case AisType.Decimal:
                case AisType.Double:
                case AisType.Int:
                case AisType.Long:
                case AisType.Short:
                case AisType.Single:
                    switch (target)
                    {

                        case AisType.Boolean:
                        case AisType.Byte:
                        case AisType.Decimal:
                        case AisType.Double:
                        case AisType.Int:
                        case AisType.Long:
                        case AisType.Short:
                        case AisType.Single:
                        case AisType.String:
                            return true;
                    }
                    break;
                case AisType.DateTime:
                    switch (target)
                    {
                        case AisType.DateTime:
                        case AisType.String:
                            return true;
                    }
                    break;
                case AisType.Guid:
                    switch (target)
                    {
                        case AisType.Guid:
                        case AisType.Binary:
                        case AisType.String:
                            return true;
                    }
                    break;
                // String answers true for every target other than Binary, including Collection and
                // Document.
                case AisType.String:
                    switch (target)
                    {
                        case AisType.Binary:
                            return false;
                    }
                    return true;

            }
            return false;
        }

        /// <summary>
        /// Performs a permitted conversion by casting p to the Ais wrapper for the source type and
        /// then to the wrapper for the target. For example, Int to Long applies (AisInt) and then
        /// (AisLong). Any source and target pair missing from the switch returns null instead of
        /// throwing.
        /// </summary>
        public static object Convert(AisType source, AisType target, AisProperty p)
        {
            switch (source)
            {
                case AisType.Binary:
                    switch (target)
                    {
                        case AisType.Guid:
                            return (AisGuid)(AisBinary)p;
                        case AisType.Binary:
                            return (AisBinary)p;
                    }

                    break;
                case AisType.Boolean:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisBoolean)p;
                        case AisType.Double:
                            return (AisDouble)(AisBoolean)p;
                        case AisType.Int:
                            return (AisInt)(AisBoolean)p;
                        case AisType.Long:
                            return (AisLong)(AisBoolean)p;
                        case AisType.Short:
                            return (AisShort)(AisBoolean)p;
                        case AisType.Single:
                            return (AisSingle)(AisBoolean)p;
                        case AisType.String:
                            return (AisString)(AisBoolean)p;
                    }

                    break;
                case AisType.Byte:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)(AisByte)p;
                        case AisType.Byte:
                            return (AisByte)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisByte)p;
                        case AisType.Double:
                            return (AisDouble)(AisByte)p;
                        case AisType.Int:
                            return (AisInt)(AisByte)p;
                        case AisType.Long:
                            return (AisLong)(AisByte)p;
                        case AisType.Short:
                            return (AisShort)(AisByte)p;
                        case AisType.Single:
                            return (AisSingle)(AisByte)p;
                        case AisType.String:
                            return (AisString)(AisByte)p;
                    }
                    break;
                case AisType.Decimal:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)(AisDecimal)p;
                        case AisType.Byte:
                            return (AisByte)(AisDecimal)p;
                        case AisType.Decimal:
                            return (AisDecimal)p;
                        case AisType.Double:
                            return (AisDouble)(AisDecimal)p;
                        case AisType.Int:
                            return (AisInt)(AisDecimal)p;
                        case AisType.Long:
                            return (AisLong)(AisDecimal)p;
                        case AisType.Short:
                            return (AisShort)(AisDecimal)p;
                        case AisType.Single:
                            return (AisSingle)(AisDecimal)p;
                        case AisType.String:
                            return (AisString)(AisDecimal)p;
                    }
                    break;
                case AisType.Double:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)(AisDouble)p;
                        case AisType.Byte:
                            return (AisByte)(AisDouble)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisDouble)p;
                        case AisType.Double:
                            return (AisDouble)p;
                        case AisType.Int:
                            return (AisInt)(AisDouble)p;
                        case AisType.Long:
                            return (AisLong)(AisDouble)p;
                        case AisType.Short:
                            return (AisShort)(AisDouble)p;
                        case AisType.Single:
                            return (AisSingle)(AisDouble)p;
                        case AisType.String:
                            return (AisString)(AisDouble)p;
                    }
                    break;
                case AisType.Int:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)(AisInt)p;
                        case AisType.Byte:
                            return (AisByte)(AisInt)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisInt)p;
                        case AisType.Double:
                            return (AisDouble)(AisInt)p;
                        case AisType.Int:
                            return (AisInt)p;
                        case AisType.Long:
                            return (AisLong)(AisInt)p;
                        case AisType.Short:
                            return (AisShort)(AisInt)p;
                        case AisType.Single:
                            return (AisSingle)(AisInt)p;
                        case AisType.String:
                            return (AisString)(AisInt)p;
                    }
                    break;
                case AisType.Long:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)(AisLong)p;
                        case AisType.Byte:
                            return (AisByte)(AisLong)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisLong)p;
                        case AisType.Double:
                            return (AisDouble)(AisLong)p;
                        case AisType.Int:
                            return (AisInt)(AisLong)p;
                        case AisType.Long:
                            return (AisLong)p;
                        case AisType.Short:
                            return (AisShort)(AisLong)p;
                        case AisType.Single:
                            return (AisSingle)(AisLong)p;
                        case AisType.String:
                            return (AisString)(AisLong)p;
                    }
                    break;
                case AisType.Single:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)(AisSingle)p;
                        case AisType.Byte:
                            return (AisByte)(AisSingle)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisSingle)p;
                        case AisType.Double:
                            return (AisDouble)(AisSingle)p;
                        case AisType.Int:
                            return (AisInt)(AisSingle)p;
                        case AisType.Long:
                            return (AisLong)(AisSingle)p;
                        case AisType.Short:
                            return (AisShort)(AisSingle)p;
                        case AisType.Single:
                            return (AisSingle)p;
                        case AisType.String:
                            return (AisString)(AisSingle)p;
                    }
                    break;
                case AisType.Short:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)(AisShort)p;
                        case AisType.Byte:
                            return (AisByte)(AisShort)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisShort)p;
                        case AisType.Double:
                            return (AisDouble)(AisShort)p;
                        case AisType.Int:
                            return (AisInt)(AisShort)p;
                        case AisType.Long:
                            return (AisLong)(AisShort)p;
                        case AisType.Short:
                            return (AisShort)p;
                        case AisType.Single:
                            return (AisSingle)(AisShort)p;
                        case AisType.String:
                            return (AisString)(AisShort)p;
                    }
                    break;

                case AisType.DateTime:
                    switch (target)
                    {
                        case AisType.DateTime:
                            return (AisDateTime)p;
                        case AisType.String:
                            return (AisString)(AisDateTime)p;
                    }
                    break;
                case AisType.Guid:
                    switch (target)
                    {
                        case AisType.Binary:
                            return (AisBinary)(AisGuid)p;
                        case AisType.Guid:
                            return (AisGuid)p;
                        case AisType.String:
                            return (AisString)(AisGuid)p;
                    }
                    break;
                case AisType.String:
                    switch (target)
                    {
                        case AisType.Guid:
                            return (AisGuid)(AisString)p;
                        case AisType.DateTime:
                            return (AisDateTime)(AisString)p;
                        case AisType.Boolean:
                            return (AisBoolean)(AisString)p;
                        case AisType.Byte:
                            return (AisByte)(AisString)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisString)p;
                        case AisType.Double:
                            return (AisDouble)(AisString)p;
                        case AisType.Int:
                            return (AisInt)(AisString)p;
                        case AisType.Long:
                            return (AisLong)(AisString)p;
                        case AisType.Short:
                            return (AisShort)(AisString)p;
                        case AisType.Single:
                            return (AisSingle)(AisString)p;
                        case AisType.String:
                            return (AisString)p;
                    }

                    break;

            }
            // Reached when either the source or the target is not handled by the switch, such as
            // Binary to String or a Collection source.
            return null;
        }

        public static object Convert(AisType source, AisValueType target, object p)
        {
            // AisValueType shares its numbers with the scalar AisType members.
            return Convert(source, (AisType)target, p);
        }

        /// <summary>
        /// Same table as the AisProperty overload, but p is typed object. A cast from object
        /// applies no user-defined conversion, so p must already be an instance of the source
        /// wrapper type or the first cast throws InvalidCastException.
        /// </summary>
        public static object Convert(AisType source, AisType target, object p)
        {
            switch (source)
            {
                case AisType.Binary:
                    switch (target)
                    {
                        case AisType.Guid:
                            return (AisGuid)(AisBinary)p;
                        case AisType.Binary:
                            return (AisBinary)p;
                    }

                    break;
                case AisType.Boolean:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisBoolean)p;
                        case AisType.Double:
                            return (AisDouble)(AisBoolean)p;
                        case AisType.Int:
                            return (AisInt)(AisBoolean)p;
                        case AisType.Long:
                            return (AisLong)(AisBoolean)p;
                        case AisType.Short:
                            return (AisShort)(AisBoolean)p;
                        case AisType.Single:
                            return (AisSingle)(AisBoolean)p;
                        case AisType.String:
                            return (AisString)(AisBoolean)p;
                    }

                    break;
                case AisType.Byte:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)(AisByte)p;
                        case AisType.Byte:
                            return (AisByte)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisByte)p;
                        case AisType.Double:
                            return (AisDouble)(AisByte)p;
                        case AisType.Int:
                            return (AisInt)(AisByte)p;
                        case AisType.Long:
                            return (AisLong)(AisByte)p;
                        case AisType.Short:
                            return (AisShort)(AisByte)p;
                        case AisType.Single:
                            return (AisSingle)(AisByte)p;
                        case AisType.String:
                            return (AisString)(AisByte)p;
                    }
                    break;
                case AisType.Decimal:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)(AisDecimal)p;
                        case AisType.Byte:
                            return (AisByte)(AisDecimal)p;
                        case AisType.Decimal:
                            return (AisDecimal)p;
                        case AisType.Double:
                            return (AisDouble)(AisDecimal)p;
                        case AisType.Int:
                            return (AisInt)(AisDecimal)p;
                        case AisType.Long:
                            return (AisLong)(AisDecimal)p;
                        case AisType.Short:
                            return (AisShort)(AisDecimal)p;
                        case AisType.Single:
                            return (AisSingle)(AisDecimal)p;
                        case AisType.String:
                            return (AisString)(AisDecimal)p;
                    }
                    break;
                case AisType.Double:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)(AisDouble)p;
                        case AisType.Byte:
                            return (AisByte)(AisDouble)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisDouble)p;
                        case AisType.Double:
                            return (AisDouble)p;
                        case AisType.Int:
                            return (AisInt)(AisDouble)p;
                        case AisType.Long:
                            return (AisLong)(AisDouble)p;
                        case AisType.Short:
                            return (AisShort)(AisDouble)p;
                        case AisType.Single:
                            return (AisSingle)(AisDouble)p;
                        case AisType.String:
                            return (AisString)(AisDouble)p;
                    }
                    break;
                case AisType.Int:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)(AisInt)p;
                        case AisType.Byte:
                            return (AisByte)(AisInt)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisInt)p;
                        case AisType.Double:
                            return (AisDouble)(AisInt)p;
                        case AisType.Int:
                            return (AisInt)p;
                        case AisType.Long:
                            return (AisLong)(AisInt)p;
                        case AisType.Short:
                            return (AisShort)(AisInt)p;
                        case AisType.Single:
                            return (AisSingle)(AisInt)p;
                        case AisType.String:
                            return (AisString)(AisInt)p;
                    }
                    break;
                case AisType.Long:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)(AisLong)p;
                        case AisType.Byte:
                            return (AisByte)(AisLong)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisLong)p;
                        case AisType.Double:
                            return (AisDouble)(AisLong)p;
                        case AisType.Int:
                            return (AisInt)(AisLong)p;
                        case AisType.Long:
                            return (AisLong)p;
                        case AisType.Short:
                            return (AisShort)(AisLong)p;
                        case AisType.Single:
                            return (AisSingle)(AisLong)p;
                        case AisType.String:
                            return (AisString)(AisLong)p;
                    }
                    break;
                case AisType.Single:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)(AisSingle)p;
                        case AisType.Byte:
                            return (AisByte)(AisSingle)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisSingle)p;
                        case AisType.Double:
                            return (AisDouble)(AisSingle)p;
                        case AisType.Int:
                            return (AisInt)(AisSingle)p;
                        case AisType.Long:
                            return (AisLong)(AisSingle)p;
                        case AisType.Short:
                            return (AisShort)(AisSingle)p;
                        case AisType.Single:
                            return (AisSingle)p;
                        case AisType.String:
                            return (AisString)(AisSingle)p;
                    }
                    break;
                case AisType.Short:
                    switch (target)
                    {
                        case AisType.Boolean:
                            return (AisBoolean)(AisShort)p;
                        case AisType.Byte:
                            return (AisByte)(AisShort)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisShort)p;
                        case AisType.Double:
                            return (AisDouble)(AisShort)p;
                        case AisType.Int:
                            return (AisInt)(AisShort)p;
                        case AisType.Long:
                            return (AisLong)(AisShort)p;
                        case AisType.Short:
                            return (AisShort)p;
                        case AisType.Single:
                            return (AisSingle)(AisShort)p;
                        case AisType.String:
                            return (AisString)(AisShort)p;
                    }
                    break;

                case AisType.DateTime:
                    switch (target)
                    {
                        case AisType.DateTime:
                            return (AisDateTime)p;
                        case AisType.String:
                            return (AisString)(AisDateTime)p;
                    }
                    break;
                case AisType.Guid:
                    switch (target)
                    {
                        case AisType.Binary:
                            return (AisBinary)(AisGuid)p;
                        case AisType.Guid:
                            return (AisGuid)p;
                        case AisType.String:
                            return (AisString)(AisGuid)p;
                    }
                    break;
                case AisType.String:
                    switch (target)
                    {
                        case AisType.Guid:
                            return (AisGuid)(AisString)p;
                        case AisType.DateTime:
                            return (AisDateTime)(AisString)p;
                        case AisType.Boolean:
                            return (AisBoolean)(AisString)p;
                        case AisType.Byte:
                            return (AisByte)(AisString)p;
                        case AisType.Decimal:
                            return (AisDecimal)(AisString)p;
                        case AisType.Double:
                            return (AisDouble)(AisString)p;
                        case AisType.Int:
                            return (AisInt)(AisString)p;
                        case AisType.Long:
                            return (AisLong)(AisString)p;
                        case AisType.Short:
                            return (AisShort)(AisString)p;
                        case AisType.Single:
                            return (AisSingle)(AisString)p;
                        case AisType.String:
                            return (AisString)p;
                    }

                    break;

            }
            // Unhandled pairs yield null, the same as the AisProperty overload.
            return null;
        }

        /// <summary>
        /// Maps a CLR or Ais wrapper full type name, such as "System.Int32", to a typed value
        /// parsed from the text. ("System.Int32", "42") gives a boxed 42, while ("System.Byte",
        /// "300") overflows, is caught and gives null. Parsing goes through System.Convert, so
        /// numbers and dates follow the current culture, and an unknown type name also returns
        /// null.
        /// </summary>
        public static object MapValueToType(string typeName, string parameterValue)
        {
            try
            {
                if (typeName == typeof(string).FullName)
                {
                    // Plain strings are passed through unchanged, null included.
                    return parameterValue;
                }
                if (typeName == typeof(AisString).FullName)
                {
                    return new AisString(parameterValue);
                }

                if (typeName == typeof(bool).FullName)
                {
                    return System.Convert.ToBoolean(parameterValue);
                }
                if (typeName == typeof(AisBoolean).FullName)
                {
                    // For Ais wrapper types a null input maps to the wrapper's Null value. For
                    // plain CLR types the null goes straight into System.Convert.
                    if (parameterValue == null)
                    {
                        return AisBoolean.Null;
                    }
                    return new AisBoolean(System.Convert.ToBoolean(parameterValue));
                }

                if (typeName == typeof(byte).FullName)
                {
                    return System.Convert.ToByte(parameterValue);
                }
                if (typeName == typeof(AisByte).FullName)
                {
                    if (parameterValue == null)
                    {
                        return AisByte.Null;
                    }
                    return new AisByte(System.Convert.ToByte(parameterValue));
                }

                if (typeName == typeof(DateTime).FullName)
                {
                    return System.Convert.ToDateTime(parameterValue);
                }
                if (typeName == typeof(AisDateTime).FullName)
                {
                    if (parameterValue == null)
                    {
                        return AisDateTime.Null;
                    }
                    return new AisDateTime(System.Convert.ToDateTime(parameterValue));
                }

                if (typeName == typeof(decimal).FullName)
                {
                    return System.Convert.ToDecimal(parameterValue);
                }
                if (typeName == typeof(AisDecimal).FullName)
                {
                    if (parameterValue == null)
                    {
                        return AisDecimal.Null;
                    }
                    return new AisDecimal(System.Convert.ToDecimal(parameterValue));
                }

                if (typeName == typeof(double).FullName)
                {
                    return System.Convert.ToDouble(parameterValue);
                }
                if (typeName == typeof(AisDouble).FullName)
                {
                    if (parameterValue == null)
                    {
                        return AisDouble.Null;
                    }
                    return new AisDouble(System.Convert.ToDouble(parameterValue));
                }

                if (typeName == typeof(short).FullName)
                {
                    return System.Convert.ToInt16(parameterValue);
                }
                if (typeName == typeof(AisShort).FullName)
                {
                    if (parameterValue == null)
                    {
                        return AisShort.Null;
                    }
                    return new AisShort(System.Convert.ToInt16(parameterValue));
                }

                if (typeName == typeof(int).FullName)
                {
                    return System.Convert.ToInt32(parameterValue);
                }
                if (typeName == typeof(AisInt).FullName)
                {
                    if (parameterValue == null)
                    {
                        return AisInt.Null;
                    }
                    return new AisInt(System.Convert.ToInt32(parameterValue));
                }

                if (typeName == typeof(long).FullName)
                {
                    return System.Convert.ToInt64(parameterValue);
                }
                if (typeName == typeof(AisLong).FullName)
                {
                    if (parameterValue == null)
                    {
                        return AisLong.Null;
                    }
                    return new AisLong(System.Convert.ToInt64(parameterValue));
                }

                if (typeName == typeof(float).FullName)
                {
                    return System.Convert.ToSingle(parameterValue);
                }
                if (typeName == typeof(AisSingle).FullName)
                {
                    if (parameterValue == null)
                    {
                        return AisSingle.Null;
                    }
                    return new AisSingle(System.Convert.ToSingle(parameterValue));
                }
            }
            catch (Exception)
            {
                // Cannot convert
            }

            return null;
        }


        #endregion

        #region Base 64
        /// <summary>
        /// Decodes Base64 and reads the bytes as UTF-8, so "aGk=" becomes "hi". Malformed Base64
        /// makes System.Convert throw FormatException, which this method does not catch.
        /// </summary>
        public static string FromBase64String(string str)
        {
            return Encoding.UTF8.GetString(System.Convert.FromBase64String(str));
        }

        /// <summary>
        /// Inverse of FromBase64String: "hi" is encoded as UTF-8 bytes 0x68 0x69 and returned as
        /// "aGk=". A null argument throws from Encoding.UTF8.GetBytes.
        /// </summary>
        public static string ToBase64String(string str)
        {
            return System.Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }

        #endregion

    }
}
