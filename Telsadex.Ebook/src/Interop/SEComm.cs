/*
 * Carries string messages both ways between two sides. Outgoing calls go by reflection to a named
 * public method on an object set through InitSender. Incoming calls go to whatever CommHandler is
 * assigned to SendDataToClient. Until InitSender succeeds, SendDataToHost does nothing and returns
 * an empty string.
 */
using System;
using System.Reflection;

namespace Telsadex.Ebook.Interop
{
    public class SEComm
    {
        private object SenderObject;
        MethodInfo SenderMethodInfo;
        public CommHandler SendDataToClient { get; set; }


        public SEComm()
        {

        }

        public void InitSender(object senderObject, string methodName)
        {
            SenderObject = senderObject;
            // Type.GetMethod with only a name throws AmbiguousMatchException when the name is
            // overloaded, so the target method must have a single definition.
            SenderMethodInfo = senderObject.GetType().GetMethod(methodName);
            if (SenderMethodInfo == null)
            {
                throw new Exception("Could not find OnSendDataToHost method of SenderObject");
            }
        }

        public string SendDataToHost(string value)
        {
            if (SenderMethodInfo != null)
            {
                object[] parameter = new object[] { value };
                // The cast needs the target to return a string or null; any other return type
                // throws InvalidCastException here.
                return (string)SenderMethodInfo.Invoke(SenderObject, parameter);
            }
            else
                return String.Empty;
        }

        public string OnSendDataToClient(string value)
        {
            if (SendDataToClient != null)
            {
                // Returns null, not an empty string, when no handler is set.
                return SendDataToClient(value);
            }
            else
                return null;
        }

        public delegate string CommHandler(string value);

    }


}
