/*
 * Stores a fixed text value at construction and prints it, after a fixed message line, each time
 * ShowData is called.
 */
using System;
using Microsoft.VisualBasic;

namespace DataReporting
{
    public class DataReporter
    {
        /// <summary>
        /// Assigned only in the constructor.
        /// </summary>
        private string data;

        public DataReporter()
        { data = "internal data"; }

        public interface IComputer
        {
            int Compute(int left, int right);
        }

        public void ShowData()
        {
            Console.WriteLine("MyModule.test() called.");
            Console.WriteLine("pData = {0}", this.data);
        }
    }
}
