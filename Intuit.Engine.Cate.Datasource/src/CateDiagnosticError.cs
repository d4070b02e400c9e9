/*
 * Read-only view of one diagnostic result: the check group and check names, an error id, the
 * context that holds the error, the fields involved, free-text info and a timestamp kept as a
 * string.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Engine.Cate.Datasource
{
	public interface CateDiagnosticError
	{
        String CheckGroupName
        {
              get;
        }
        String CheckName
        {
              get;
        }
        String ErrorId
        {
            get;
        }
        CateContext ErrorContainer
        {
            get;
        }
        SpcfList<CateField> Fields
        {
            get;
        }
        String Info
        {
            get;
        }
        String Timestamp
        {
            get;
        }
    }
}
