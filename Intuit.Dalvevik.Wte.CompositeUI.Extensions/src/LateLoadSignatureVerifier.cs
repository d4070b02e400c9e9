/*
 * Exposes file signature checking as a service: LateLoadSignatureVerifier forwards each call to a
 * FileSignatureHandler built with its parameterless constructor, and LateLoader creates one when
 * none is injected.
 */
using System;

using System.Security.Cryptography;

using Intuit.Dalvevik.Map.Security;

namespace Intuit.Dalvevik.Wte.CompositeUI.Extensions
{
    public interface ILateLoadSignatureVerifierService
    {
        Boolean IsSignatureValid(string assemblyInfoFile);
    }

    public class LateLoadSignatureVerifier : ILateLoadSignatureVerifierService
    {
        private FileSignatureHandler fileSignatureHandler = new FileSignatureHandler(); //will use default key and delimiter

        public Boolean IsSignatureValid(string assemblyInfoFile)
        {
            return fileSignatureHandler.IsSignatureValid(assemblyInfoFile);
        }
    }
}
