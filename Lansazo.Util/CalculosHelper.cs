/*
 * Evaluates an arithmetic expression typed with Brazilian-style numbers and returns it as a
 * decimal. It normalizes brackets and separators, checks the text against an allow-list of
 * characters, and wraps it in a tiny C# class. It compiles that class in memory with CodeDom and
 * invokes the class's single method through reflection. A rejected expression or a compile error
 * raises an exception.
 */
using System;
using System.CodeDom.Compiler;
using System.Text.RegularExpressions;

namespace Lansazo.Util
{
    public class CalculosHelper
    {
        public static decimal CalcularString(string expressao)
        {
            decimal result = 0;

            // Curly and square brackets become parentheses, so "[2+{3}]" is compiled as "(2+(3))".
            expressao = expressao.Replace('{', '(');
            expressao = expressao.Replace('}', ')');

            expressao = expressao.Replace('[', '(');
            expressao = expressao.Replace(']', ')');

            // Dots are taken as thousands separators and commas as decimal marks, so "1.234,5"
            // becomes "1234.5".
            expressao = expressao.Replace(".", "");
            expressao = expressao.Replace(',', '.');

            // Only arithmetic is allowed into the generated source
            if (!Regex.IsMatch(expressao, @"^[0-9\s\.\+\-\*/%\(\)]*$"))
                throw new Exception("Não foi possivel calcular a expressão: " + expressao);

            // A "d" suffix is appended to every number so the arithmetic is done in double, e.g.
            // "7/2" becomes "7d/2d" and yields 3.5 instead of integer division's 3.
            var sourceCode = string.Format("public static class Func{{ public static double func(){{ return {0};}}}}", Regex.Replace(expressao, @"\d+(\.\d+)?", "${0}d"));

            var parameters = new CompilerParameters();
            parameters.GenerateExecutable = false;
            parameters.GenerateInMemory = true;
            parameters.IncludeDebugInformation = false;

            var results = CodeDomProvider
                .CreateProvider("CSharp")
                .CompileAssemblyFromSource(parameters, 
                    new string[] { sourceCode });

            if (results.Errors.HasErrors)
                throw new Exception("Não foi possivel calcular a expressão: " + expressao);

            // The generated method returns double, which is converted to decimal here.
            result = Convert.ToDecimal(results.CompiledAssembly.GetType("Func").GetMethod("func").Invoke(null, null));

            return result;
        }
    }
}
