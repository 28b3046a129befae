/*
 * Implements two interfaces with an overridable sum and a fixed root string.
 */
using System;

using Test;

class InterfaceImpl : SimpleInterface, IRoot
{
   public virtual int sum(int x, int y) { return x + y; }

   public String root() { return "root"; }
}
