/*
 * Bundles one event's data: a type string plus whatever payload the chosen constructor stores,
 * such as text parameters, a node, one object or a list of objects. Each constructor fills only
 * its own fields and leaves the rest null, so handlers must check which fields a given event type
 * carries.
 */
using System;
using System.Collections;

namespace WELDEBEX
{
	public class cJTEventArgs : EventArgs
	{
		public string EventType;
		public string EventParameter;
		public string EventParameter2;
		public string EventParameter3;
		public cNodeType EventNode;
		public ArrayList EventObjects;
		public object EventObject;
		/// <summary>
		/// No constructor sets EventTag, so it stays null until a caller assigns it after
		/// construction.
		/// </summary>
		public object EventTag;
		public string EventObjectType;
		public string SenderName;

		public cJTEventArgs(
			string s_ev,
			object obj,
			string objtype)
		{
			this.EventType = s_ev;
			this.EventObject = obj;
			this.EventObjectType = objtype;
		}
		/// <summary>
		/// Same as the three-argument object constructor, but also records the sender's name.
		/// </summary>
		public cJTEventArgs(
			string s_ev,
			object obj,
			string objtype,
			string s_name)
		{
			this.EventType = s_ev;
			this.EventObject = obj;
			this.EventObjectType = objtype;
			this.SenderName = s_name;
		}
		public cJTEventArgs(
			string s_ev,
			ArrayList ev_objs)
		{
			this.EventType = s_ev;
			this.EventObjects = ev_objs;
		}

		public cJTEventArgs(
			string s_ev,
			cNodeType ev_node)
		{
			this.EventType = s_ev;
			this.EventNode = ev_node;
		}
		/// <summary>
		/// Takes the list first, so its signature differs from the two-argument list constructor;
		/// unlike that one, it also stores a node.
		/// </summary>
		public cJTEventArgs(
			ArrayList ev_objs,
			cNodeType ev_node,
			string s_ev)
		{
			this.EventObjects = ev_objs;
			this.EventNode = ev_node;
			this.EventType = s_ev;
		}
		public cJTEventArgs(
			string s_ev,
			string s_par)
		{
			this.EventType = s_ev;
			this.EventParameter = s_par;
			this.EventNode = null;
		}
		public cJTEventArgs(
			string s_ev,
			string s_par,
			string s_par2)
		{
			this.EventType = s_ev;
			this.EventParameter = s_par;
			this.EventParameter2 = s_par2;
			this.EventNode = null;
		}
		public cJTEventArgs(
			string s_ev,
			string s_par,
			string s_par2,
			string s_par3)
		{
			this.EventType = s_ev;
			this.EventParameter = s_par;
			this.EventParameter2 = s_par2;
			this.EventParameter3 = s_par3;
			this.EventNode = null;
		}
		public cJTEventArgs(
			string s_ev,
			string s_par,
			cNodeType ev_node)
		{
			this.EventType = s_ev;
			this.EventParameter = s_par;
			this.EventNode = ev_node;
		}
		public cJTEventArgs(
			string s_ev)
		{
			this.EventType = s_ev;
			this.EventNode = null;
		}
		/// <summary>
		/// Leaves every field null.
		/// </summary>
		public cJTEventArgs()
		{
			this.EventType = null;
			this.EventNode = null;
		}
	}
}
