/*
 * Demo class whose RunTest prints a fixed line to the console, with a nested interface.
 */
using System;

namespace SimpleModule
{
    
    public class Demo
    {
        
        public Demo()
        {
        }

        public void RunTest()
        {
            System.Console.WriteLine("SimpleModule.test() called.");
        }

        /// <summary>
        /// Nested contract for combining two integers into one integer result.
        /// </summary>
        public interface IBinaryOperation
        {
            int Compute(int left, int right);
        }
    }
}
