/*
 * Adds two integers and returns a fixed root string; the subclass's override subtracts 100 from
 * the sum.
 */
using System;

using Test;

class InterfaceImpl : SimpleInterface, IRoot {
	public virtual int sum(int x, int y) {
		return x + y;
	}

	public String root() {
		return "root";
	}
}

class Child : InterfaceImpl {
	public override int sum(int x, int y) {
		return x + y - 100;
	}
}
