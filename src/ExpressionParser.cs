/*
 * Evaluates a typed expression in x by wrapping it as the return value of a generated Visual Basic
 * function, compiling it in memory and calling it through reflection. The compiled method and its
 * instance are kept in static fields keyed by the expression text, so repeated calls with the same
 * text compile only once and later calls only invoke.
 */
using System;
using System.CodeDom.Compiler;
using Microsoft.VisualBasic;
using System.Reflection;

namespace GraphViewer
{
    static class ExpressionParser
    {
        static Assembly _assembly = null;
        static Type _type = null;
        static MethodInfo _method = null;
        static object _object = null;
        static string _expression;


        /// <summary>
        /// Calc
        /// </summary>
        public static double Calc(string expression, double x)
        {
            // An empty expression yields 0 without compiling or touching the cached fields.
            if (expression.Length == 0) return 0;
            if (expression != _expression)
            {
                //skonstruiere die Klasse zur Berechnung des Ausdrucks
                _expression = expression;
                CompilerParameters oParams = new CompilerParameters(null, string.Empty, false);
                oParams.GenerateExecutable = false;
                oParams.GenerateInMemory = true;

                VBCodeProvider vbCodeProvider = new VBCodeProvider();
                // The expression is inserted verbatim after Return, with System.Math imported so
                // names such as Sin or Sqrt resolve without a prefix; for example "X * X" becomes
                // Return X * X.
                string source =
                    "Imports System.Math\n" +
                    "Public Class Calc\n" +
                    "Public Function Calc(ByVal X As Double) As Double\n" +
                    "Return " + expression + "\n" +
                    "End Function\n" +
                    "End Class";

                CompilerResults results = vbCodeProvider.CompileAssemblyFromSource(oParams, source);

                // On a compile error the earlier method is dropped, so later calls with this text
                // throw.
                if (results.Errors.Count > 0) { _method = null; return 0; }
                _assembly = results.CompiledAssembly;
                //Kompilieren, Klasse instanzieren
                _type = _assembly.GetType("Calc");
                _method = _type.GetMethod("Calc");
                _object = Activator.CreateInstance(_type);
            }
            return Convert.ToDouble(_method.Invoke(_object, new object[] { x }));
        }
    }
}
