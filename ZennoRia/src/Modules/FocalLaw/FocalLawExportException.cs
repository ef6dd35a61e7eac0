/*
 * Exception raised when focal law export fails, tagged with an ErrorTypes value that the
 * ErrorMessage property turns into localized text for display.
 */
using System;
using SYTAREX.UI.Services;

namespace ZennoRia.Modules.FocalLaw
{
    public class FocalLawExportException : ApplicationException
    {
        public enum ErrorTypes
        {
            Unknown,
            NullDelays,
            NoBeamTree,
        }

        public ErrorTypes ErrorType = ErrorTypes.Unknown;

        public FocalLawExportException(ErrorTypes errorType) {
            ErrorType = errorType;
        }

        public string ErrorMessage
        {
            get
            {
                switch (ErrorType)
                {
                    // NullDelays and every other value, including NoBeamTree and Unknown, reach
                    // this same localized message.
                    case ErrorTypes.NullDelays:
                    default:
                        return StaticLocalization.GetLocalizedString("$2205 Unable to calculate focal laws.");
                }
            }
        }
    }
}
