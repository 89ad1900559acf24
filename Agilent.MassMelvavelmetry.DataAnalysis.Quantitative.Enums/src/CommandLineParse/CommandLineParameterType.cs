using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CommandLineParse
{
   /// <summary>
   /// Defines the requirements for a command line parameter (such as having an argument, being optional, or allowing repeats).
   /// </summary>
   [Flags]
      public enum CommandLineParameterType
   {
      /// <summary>
      /// Specifies a parameter has parameters.
      /// </summary>
      HasParameter = 0x0001,                  

      /// <summary>
      /// Specifies a parameter's argument is optional.
      /// </summary>
      ParameterIsOptional = 0x0002,          
    
      /// <summary>
      /// Specifies a parameter may be given more than once.
      /// </summary>
      AllowMultiple = 0x0004,

      /// <summary>
      /// Specifies a parameter is optional.
      /// </summary>
      Optional = 0x0010                 
   }

}
