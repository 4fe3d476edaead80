/*
 * Hands out one shared type object per name for documents and document collections, creating it on
 * first request and caching it by name. Documents and collections draw on one set of names, and a
 * collection name must keep the same inner document type on every request.
 */
using System;
using System.Collections.Specialized;

using LANSANIA.Adapter.Data.Definition;

namespace LANSANIA.Web.WebService.Data {

  class DocumentTypeMapper {

    ListDictionary typeList;

    internal DocumentTypeMapper() {
      typeList = new ListDictionary();
    }

    internal AisDocumentType GetDocumentType(string name) {
      
      AisDocumentType dt;
      
      // An entry found under this name that isn't an AisDocumentType becomes null through the
      // as-cast and raises ApplicationException. Example: calling GetDocumentType("Order") twice
      // returns the same object.
      if (typeList.Contains(name)) {
        dt = typeList[name] as AisDocumentType;
        if (dt == null) {
          string errorMessage = "Inconsistent type naming. Found an AisDocumentCollection where an AisDocument was expected for the name '{0}'.";
          string error = String.Format(errorMessage, name);
          throw new ApplicationException(error);
        }
      }
      else {
        dt = new AisDocumentType(name);
        typeList.Add(name, dt);
      }

      return dt;
    }

    internal AisDocumentCollectionType GetDocumentCollectionType(string name, AisDocumentType aisDocumentType) {

      AisDocumentCollectionType dt;
      
      if (typeList.Contains(name)) {
        dt = (AisDocumentCollectionType) typeList[name];
        if (dt == null) {
          string errorMessage = "Inconsistent type naming. Found an AisDocument where an AisDocumentCollection was expected for the name '{0}'.";
          string error = String.Format(errorMessage, name);
          throw new ApplicationException(error);
        }

        // Compared with Equals: a second request for "Orders" with a different inner document type
        // throws instead of returning the cached one.
        if (!dt.GetDocumentType().Equals(aisDocumentType)) {
          string errorMessage = "Inconsistent inner AisDocumentType found for the AisDocumentCollectionType '{0}'.";
          string error = String.Format(errorMessage, name);
          throw new ApplicationException(error);
        }
      }
      else {
        dt = new AisDocumentCollectionType(name, aisDocumentType);
        typeList.Add(name, dt);
      }

      return dt;
    }
  }
}
