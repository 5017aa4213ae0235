/*
 * List-backed stack whose top is the list's last element; pop and peek throw when it is empty.
 */
using System;
using System.Collections.Generic;

namespace Glib.utils.math
{
	public class CustomStack<T>
	{
		private List<T> data = null;
		
		public CustomStack() 
		{
			data = new List<T>();
		}
		
		public virtual bool isEmpty {
			get {
				return this.data.Count <= 0;
			}
		}
		
		public virtual int length {
			get {
				return this.data.Count;
			}
		}
		
		public virtual void clear() {
			// Clears by allocating a new list instead of emptying the old one.
			this.data = new List<T>();
		}
		
		public virtual void push(T v) {
			this.data.Add(v);
		}
		
		public virtual T pop() {
			if (this.isEmpty) {
				throw new Exception("Stack:: stack is empty");
			}
			// pop reuses peek for the empty check and the top value before removing it.
			var v = this.peek();
			this.data.RemoveAt(this.data.Count - 1);
			return v;
		}
		
		public virtual T peek() {
			if (this.isEmpty) {
				throw new Exception("Stack:: stack is empty");
			}
			return this.data[this.length - 1];
		}
	}
}
