using System;

namespace MiraRa.ExpressionEvaluator {
    /// <summary>
    /// Single shared instance of Calculator class
    /// </summary>
    public static class CalculatorService {
        private static Calculator exp;

        public static double Evaluate(string value) {
            // Created on first use; every later call reuses this Calculator.
            if (exp == null) { exp = new Calculator(); }
            return exp.Evaluate(value);
        }
    }
}
