namespace Galdevia.POM.DesktopAPI
{
	using Galdevia.POM.Agent.ObjectModel;
	using log4net;
	using System;

	/// <summary>
	/// Client-side handle for one agent. Each public method validates its arguments, builds an
	/// AgentCommand and writes it to this agent's SocketClient. The int returned reflects only
	/// local validation and whether the write threw. The server's outcome is not awaited here.
	/// </summary>
	public class POMAgent
	{
		private string agentID = null;

		private static Tracer tracer = Tracer.getTracer();
		private SocketClient sockClient = null;

		/// <summary>
		/// Empty until AGTLogon assigns it. It is set before the PAM lookup, so it keeps the new
		/// zone even when that logon then fails.
		/// </summary>
		internal string zoneName = "";

		/// <summary>
		/// Guards every write through sockClient and every replacement of it. A send therefore
		/// never overlaps another send or a client swap on the same agent. getSocketClient reads
		/// the field without taking it.
		/// </summary>
		private object socketLockObject = new object();

		/// <summary>
		/// client may be null. AGTLogon then looks one up by zone before its first send.
		/// </summary>
		internal POMAgent(String agentID, SocketClient client)
		{
			this.agentID = agentID;
			sockClient = client;
		}

		public string getAgentID()
		{
			return agentID;
		}

		internal void setAgentID(String agentID)
		{
			this.agentID = agentID;
		}

		internal SocketClient getSocketClient()
		{
			return sockClient;
		}

		/// <summary>
		/// Takes the lock so that a swap cannot land in the middle of a send on another thread.
		/// </summary>
		internal void setSocketClient(SocketClient sc)
		{
			lock(socketLockObject)
			{
				sockClient = sc;
			}
		}
		/**
		 * Desktop API Method to logon an agent.
		 * @param agentExt -Agent's Extension Number
		 * @param pwd - Agent's Password
		 * @param isForce - Agent's Force Logon Flag either true or false
		 * @param locale - Agent's Locale Setting FORMAT: xx_YY where xx is the language code like en and YY is the country code
		 * @param timeZone - Agent's Time Zone like Asia/Calcutta 
		 * @param zone - Agent's Location Preference
		 * @return int - Return code 9997 meaning invalid input. 9998 meaning PAM Not available
		 */
		public int AGTLogon(String agentExt, String pwd, bool isForce,
						String locale, String timeZone, String zone)
		{
			tracer.fine("POMAgent::AGTLogon() - " + this.agentID);
			if (agentExt == null || pwd == null || locale == null ||
												zone == null)
			{
				tracer.error("POMAgent::AGTLogon() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			//set the zone data to be used by SocketClient while registering
			zoneName = zone;

			// Allows up to five lookups. Each miss sleeps 300 ms, so a zone with no PAM blocks the
			// caller about 1.5 s before SDK_ERROR_PAM_NOT_AVAILABLE_FOR_ZONE is returned.
			int PAMZoneCheckRetryCount = 5;
			// An existing client is reused as is. The zone lookup runs only when none has been set
			// yet.
			if (sockClient == null)
			{
				SocketClient newSocketClient = null;
				while (PAMZoneCheckRetryCount > 0)
				{
					newSocketClient = POMAgentFactory.getSocketClientForZone(zoneName, false);
					if (newSocketClient == null)
					{
						PAMZoneCheckRetryCount--;
						tracer.fine("POMAgent::AGTLogon() - PAM Zone manager where zoneName = " + zoneName + " for agent " + this.agentID + " not found.");
						tracer.fine("POMAgent::AGTLogon() - Sleeping for 300 ms.");
						System.Threading.Thread.Sleep(300);
					}
					else
					{
						lock (socketLockObject)
						{
							sockClient = newSocketClient;
						}
						break;
					}
				}
				// After the loop, newSocketClient is null only if all five lookups missed. A hit
				// breaks out while the count is still above zero.
				if ((PAMZoneCheckRetryCount == 0) && (newSocketClient == null))
				{
					tracer.fine("POMAgent::AGTLogon() return PAM_NOT_AVAILABLE_FOR_ZONE");
					return (int)ErrorCodes.SDK_ERROR_PAM_NOT_AVAILABLE_FOR_ZONE;
				}
			}
			// Runs on both paths, whether the client was found just now or reused, so the
			// factory's map points at the client used for the send below.
			POMAgentFactory.UpdateAgentSocketMap(this, sockClient);
			
			// Fields are positional: extension, password, force flag, locale, time zone, zone.
			// bool.ToString gives "True" or "False", lowered here to "true" or "false". timeZone
			// is not part of the null check and is passed on as given.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTLogon, this.agentID, new string[] { agentExt, pwd, isForce.ToString().ToLower(), locale, timeZone, zoneName });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTLogon() Stack Trace : " + eq.Message);
				tracer.error("POMAgent::AGTLogon() Stack Trace : " + eq.StackTrace);
				// A failed write leaves sockClient in place. zoneName was already replaced above,
				// and it also stays changed when the PAM lookup fails.
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}
		
		/**
		 * Desktop API Method to logon an agent.
		 * @param agentExt -Agent's Extension Number
		 * @param pwd - Agent's Password
		 * @param isForce - Agent's Force Logon Flag either true or false
		 * @param locale - Agent's Locale Setting FORMAT: xx_YY where xx is the language code like en and YY is the country code
		 * @param timeZone - Agent's Time Zone like Asia/Calcutta 
		 * @param zone - Agent's Location Preference
		 * @param orgName - Organization Name
		 * @return int - Return code 9997 meaning invalid input. 9998 meaning PAM Not available
		 */
		public int AGTLogon(String agentExt, String pwd, bool isForce,
						String locale, String timeZone, String zone, String orgName)
		{
			tracer.fine("POMAgent::AGTLogon() - " + this.agentID);
			// Same flow as the six-argument overload. orgName is required and goes last, as the
			// seventh field.
			if (agentExt == null || pwd == null || locale == null ||
												zone == null || orgName == null)
			{
				tracer.error("POMAgent::AGTLogon() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			//set the zone data to be used by SocketClient while registering
			zoneName = zone;

			int PAMZoneCheckRetryCount = 5;
			if (sockClient == null)
			{
				SocketClient newSocketClient = null;
				while (PAMZoneCheckRetryCount > 0)
				{
					newSocketClient = POMAgentFactory.getSocketClientForZone(zoneName, false);
					if (newSocketClient == null)
					{
						PAMZoneCheckRetryCount--;
						tracer.fine("POMAgent::AGTLogon() - PAM Zone manager where zoneName = " + zoneName + " for agent " + this.agentID + " not found.");
						tracer.fine("POMAgent::AGTLogon() - Sleeping for 300 ms.");
						System.Threading.Thread.Sleep(300);
					}
					else
					{
						lock (socketLockObject)
						{
							sockClient = newSocketClient;
						}
						break;
					}
				}
				if ((PAMZoneCheckRetryCount == 0) && (newSocketClient == null))
				{
					tracer.fine("POMAgent::AGTLogon() return PAM_NOT_AVAILABLE_FOR_ZONE");
					return (int)ErrorCodes.SDK_ERROR_PAM_NOT_AVAILABLE_FOR_ZONE;
				}
			}
			POMAgentFactory.UpdateAgentSocketMap(this, sockClient);

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTLogon, this.agentID, new string[] { agentExt, pwd, isForce.ToString().ToLower(), locale, timeZone, zoneName, orgName });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTLogon() Stack Trace : " + eq.Message);
				tracer.error("POMAgent::AGTLogon() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}
		
		/**
		 * Desktop API Method to logon an agent. AGTLogon method had a new argument list with additional field (pomAttributeValue). This is sending
		 * agentName and agentSkills information to AgentZoneManager. 
		 * @param agentExt -Agent's Extension Number
		 * @param pwd - Agent's Password
		 * @param isForce - Agent's Force Logon Flag either true or false
		 * @param locale - Agent's Locale Setting FORMAT: xx_YY where xx is the language code like en and YY is the country code
		 * @param timeZone - Agent's Time Zone like Asia/Calcutta 
		 * @param zone - Agent's Location Preference
		 * @param agentName - Agent's name
		 * @param agentSkills - Agent's Skills information
		 * @return int - Return code 9997 meaning invalid input. 9998 meaning PAM Not available
		 */
		
		public int AGTLogon(String agentExt, string pwd, bool isForce, string locale, string timeZone, string zone, string agentName,  POMAgentSkill[] agentSkills)
		{
			tracer.fine("POMAgent::AGTLogon() with skills info - " + this.agentID);
			if (agentExt == null || pwd == null || locale == null || zone == null || agentName == null || agentSkills == null)
			{
				tracer.error("POMAgent::AGTLogon() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			//set the zone data to be used by SocketClient while registering
			zoneName = zone;

			// Same retry count as the overloads above, but each miss sleeps 1500 ms, so five
			// misses block about 7.5 s. Misses are logged at error level.
			int PAMZoneCheckRetryCount = 5;
			if (sockClient == null)
			{
				SocketClient newSocketClient = null;
				while (PAMZoneCheckRetryCount > 0)
				{
					newSocketClient = POMAgentFactory.getSocketClientForZone(zoneName, false);
					if (newSocketClient == null)
					{
						PAMZoneCheckRetryCount--;
						tracer.error("POMAgent::AGTLogon() - PAM Zone manager where zoneName = " + zoneName + " for agent " + this.agentID + " not found.");
						tracer.error("POMAgent::AGTLogon() - Sleeping for 1500 ms.");
						System.Threading.Thread.Sleep(1500);
					}
					else
					{
						tracer.finest("POMAgent::AGTLogon() newSocketClient is created");
						lock (socketLockObject)
						{
							sockClient = newSocketClient;
						}
						break;
					}
				}
				if ((PAMZoneCheckRetryCount == 0) && (newSocketClient == null))
				{
					tracer.fine("POMAgent::AGTLogon() return PAM_NOT_AVAILABLE_FOR_ZONE");
					return (int)ErrorCodes.SDK_ERROR_PAM_NOT_AVAILABLE_FOR_ZONE;
				}
			}
			POMAgentFactory.UpdateAgentSocketMap(this, sockClient);
			
			// The skills are flattened into one field by Helper. An empty array passes the null
			// check and is still sent.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTLogon, this.agentID, new string[] { agentExt, pwd, isForce.ToString().ToLower(), locale, timeZone, zoneName, agentName, Helper.ConvertPOMAgentSkillArrayToString(agentSkills) });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTLogon() (for skills) Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}
		
		/**
		 * Desktop API Method to logon an agent. AGTLogon method had a new argument list with additional field (pomAttributeValue). This is sending
		 * agentName and agentSkills information to AgentZoneManager. 
		 * @param agentExt -Agent's Extension Number
		 * @param pwd - Agent's Password
		 * @param isForce - Agent's Force Logon Flag either true or false
		 * @param locale - Agent's Locale Setting FORMAT: xx_YY where xx is the language code like en and YY is the country code
		 * @param timeZone - Agent's Time Zone like Asia/Calcutta 
		 * @param zone - Agent's Location Preference
		 * @param agentName - Agent's name
		 * @param agentSkills - Agent's Skills information
		 * @param orgName - Organization Name
		 * @return int - Return code 9997 meaning invalid input. 9998 meaning PAM Not available
		 */
		
		public int AGTLogon(String agentExt, string pwd, bool isForce, string locale, string timeZone, string zone, string agentName, POMAgentSkill[] agentSkills, string orgName)
		{
			tracer.fine("POMAgent::AGTLogon() with skills info - " + this.agentID);
			if (agentExt == null || pwd == null || locale == null || zone == null || agentName == null || agentSkills == null || orgName == null)
			{
				tracer.error("POMAgent::AGTLogon() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			//set the zone data to be used by SocketClient while registering
			zoneName = zone;

			// Same as the previous overload, with orgName appended after the skills field.
			int PAMZoneCheckRetryCount = 5;
			if (sockClient == null)
			{
				SocketClient newSocketClient = null;
				while (PAMZoneCheckRetryCount > 0)
				{
					newSocketClient = POMAgentFactory.getSocketClientForZone(zoneName, false);
					if (newSocketClient == null)
					{
						PAMZoneCheckRetryCount--;
						tracer.error("POMAgent::AGTLogon() - PAM Zone manager where zoneName = " + zoneName + " for agent " + this.agentID + " not found.");
						tracer.error("POMAgent::AGTLogon() - Sleeping for 1500 ms.");
						System.Threading.Thread.Sleep(1500);
					}
					else
					{
						tracer.finest("POMAgent::AGTLogon() newSocketClient is created");
						lock (socketLockObject)
						{
							sockClient = newSocketClient;
						}
						break;
					}
				}
				if ((PAMZoneCheckRetryCount == 0) && (newSocketClient == null))
				{
					tracer.fine("POMAgent::AGTLogon() return PAM_NOT_AVAILABLE_FOR_ZONE");
					return (int)ErrorCodes.SDK_ERROR_PAM_NOT_AVAILABLE_FOR_ZONE;
				}
			}
			POMAgentFactory.UpdateAgentSocketMap(this, sockClient);
			
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTLogon, this.agentID, new string[] { agentExt, pwd, isForce.ToString().ToLower(), locale, timeZone, zoneName, agentName, Helper.ConvertPOMAgentSkillArrayToString(agentSkills), orgName });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTLogon() (for skills) Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to logoff an agent.
		 * @return int - Return code 0 if successful. 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTLogoff()
		{
			tracer.fine("POMAgent::AGTLogoff() - " + this.agentID);
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTLogoff, this.agentID);

			// The same pattern follows in every method below. If no client was ever set,
			// sockClient is null, and the resulting NullReferenceException is caught here and
			// reported as SDK_ERROR_SOCKET_READ_WRITE.
			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTLogff() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}


		/**
		 * Desktop API Method to ReleaseLine.
		 * @param sessionID - Call Id where the release operation is to be done. 
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTReleaseLine(String sessionID)
		{
			tracer.finest("POMAgent::AGTReleaseLine() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTReleaseLine() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTReleaseLine, this.agentID, new string[] { sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTReleaseLine() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}


		/**
		 * Desktop API Method to Hold a call.
		 * @param sessionID - Call Id where the release operation is to be done.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTHoldCall(String sessionID)
		{
			tracer.finest("POMAgent::AGTHoldCall() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTHoldCall() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTHoldCall, this.agentID, new string[] { sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTHoldCall() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to UnHold a call.
		 * @param sessionID - Call Id where the release operation is to be done
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTUnholdCall(string sessionID)
		{
			tracer.finest("POMAgent::AGTUnholdCall() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTUnholdCall() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTUnholdCall, this.agentID, new string[] { sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTUnholdCall() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to get Completion Codes applicable for a call.
		 * @param sessionID - Call Id for which are the completion codes need to be fetched.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTGetCompCodes(string sessionID)
		{
			tracer.finest("POMAgent::AGTGetCompletionCodes() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTGetCompCodes() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTGetCompCodes, this.agentID, new string[] { sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTGetCompCodes() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to Wrap up a call.
		 * @param sessionID - Call Id where the release operation is to be done
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @param completionCode - Completion code to be used to wrap up the call.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTWrapupContact(POMCompletionCode completionCode, string sessionID)
		{
			tracer.finest("POMAgent::AGTWrapupContact() - " + this.agentID);
			if (sessionID == null || completionCode == null)
			{
				tracer.error("POMAgent::AGTWrapupContact() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			// The completion code is flattened by Helper into one field, sent before the session
			// ID.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTWrapupContact, this.agentID, new string[] { Helper.POMCompletionCodeToString(completionCode), sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTWrapupContact() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to Consult a call with another call.
		 * @param destination - Destination Info for a Consult Call
		 * @param sessionID - Call Id to be used to do the consult operation.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTConsultCall(POMDestination destination, string sessionID)
		{
			tracer.finest("POMAgent::AGTConsultCall() - " + this.agentID);
			if (sessionID == null || destination == null)
			{
				tracer.error("POMAgent::AGTConsultCall() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			// The destination is flattened by Helper into one field, sent before the session ID.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTConsultCall, this.agentID, new string[] { Helper.POMDestinationToString(destination), sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTConsultCall() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to get Consult Types for a call which has an existing party. This call should 
		 * be followed by the call to AGTGetConsultDestsForType.
		 * @param sessionID - Call Id to be used to find the consult types.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTGetConsultTypes(string sessionID)
		{
			tracer.finest("POMAgent::AGTGetConsultTypes() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTGetConsultTypes() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTGetConsultTypes, this.agentID, new string[] { sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTGetConsultTypes() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to get Consult Destinations for a call which has an existing party. This call should follow
		 * after the call to AGTGetConsultTypes.
		 * @param destinationType - Destination Type like POMDestTypeAgent etc
		 * @param sessionID - Call Id to be used to find the consult Destinations.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTGetConsultDestsForType(POMDestinationType destinationType, string sessionID)
		{
			tracer.finest("POMAgent::AGTGetConsultDestsForType() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTGetConsultDestsForType() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			// The enum is sent by name. The middle field is always the literal "Default". Fields
			// are positional, so it must stay between the type and the session ID.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTGetConsultDestsForType, this.agentID, new string[] { destinationType.ToString(), "Default", sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTGetConsultDestsForType() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to Complete transfer for a call which has an existing party and a consult call.
		 * @param sessionID - Call Id to be used to Complete the call transfer.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTCompleteTransfer(string sessionID)
		{
			tracer.finest("POMAgent::AGTCompleteTransfer() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTCompleteTransfer() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTCompleteTransfer, this.agentID, new string[] { sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTCompleteTransfer() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to cancel consult for a call which has an existing party and a consult call.
		 * @param destAgentID - DestAgent to be used for canceling Consult.
		 * @param sessionID - Call Id to be used to cancel consult call.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTCancelConsult(string destAgentID, string sessionID)
		{
			tracer.finest("POMAgent::AGTCancelConsult() - " + this.agentID);
			if (sessionID == null || destAgentID == null)
			{
				tracer.error("POMAgent::AGTCancelConsult() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			// destAgentID precedes sessionID on the wire, which matches the parameter order.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTCancelConsult, this.agentID, new string[] {destAgentID, sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTCancelConsult() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to State Change an agent.
		 * @param agentState - Desired Agent State
		 * @param reasonCode - Reason Code to be sent for State Change
		 * @param reasonName - Reason Name to be sent for State Change
		 * @param hasWalkedAway - Flag indicating  if the agent has walked away
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTStateChange(POMAgentState agentState, String reasonCode, String reasonName, bool hasWalkedAway)
		{
			tracer.finest("POMAgent::AGTStateChange() - " + this.agentID);
			if (reasonCode == null || reasonName == null)
			{
				tracer.error("POMAgent::AGTStateChange() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			// The state is sent by enum name. hasWalkedAway is lowered to "true" or "false" in the
			// same way as the logon force flag.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTStateChange, this.agentID, new string[] { agentState.ToString(), reasonCode ,reasonName, hasWalkedAway.ToString().ToLower() });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTStateChange() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to Start a conference call which has an existing party.
		 * @param sessionID - Call Id to be used to for the Start Conf operation.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTStartConf(string sessionID)
		{
			tracer.finest("POMAgent::AGTStartConf() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTStartConf() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTStartConf, this.agentID, new string[] { sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTStartConf() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to End a conference call which has an existing party.
		 * @param sessionID - Call Id to be used to for the End Conf operation.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTEndConf(string sessionID)
		{
			tracer.finest("POMAgent::AGTEndConf() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTEndConf() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTEndConf, this.agentID, new string[] { sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTEndConf() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to change ownership which has an existing party.
		 * @param sessionID - Call Id to be used to change ownership.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTConfChangeOwnership(string sessionID)
		{
			tracer.finest("POMAgent::AGTConfChangeOwnership() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTConfChangeOwnership() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTConfChangeOwnership, this.agentID, new string[] { sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTConfChangeOwnership() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to Redial a call.
		 * @param contactNumber - contactNumber for the original call
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTRedial(POMContactNumber contactNumber)
		{
			tracer.finest("POMAgent::AGTRedial() - " + this.agentID);
			if (contactNumber == null)
			{
				tracer.error("POMAgent::AGTRedial() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			// The number is flattened by Helper into a single field. No session ID is sent with a
			// redial.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTRedial, this.agentID, new string[] { Helper.POMContactNumberToString(contactNumber) });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTRedial() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to extend wrap up for a call.
		 * @param sessionID - Call Id to be used to for the extend wrap up operation.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTExtendWrapup(string sessionID)
		{
			tracer.finest("POMAgent::AGTExtendWrapup() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTExtendWrapup() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTExtendWrapup, this.agentID, new string[] { sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTExtendWrapup() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to send a DTMF tone on a call.
		 * @param dtmf - DTMF to be sent.Valid values for this are 0-9,# and *
		 * @param sessionID - Call Id to be used to to send DTMF tone.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTSendDTMF(string dtmf, string sessionID)
		{
			tracer.finest("POMAgent::AGTSendDTMF() - " + this.agentID);
			if (sessionID == null || dtmf == null)
			{
				tracer.error("POMAgent::AGTSendDTMF() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			// The characters listed above are not enforced here. dtmf is sent exactly as given
			// once it is non-null.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTSendDTMF, this.agentID, new string[] { dtmf, sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTSendDTMF() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to get the callback types applicable to the call represented by this object.
		 * @param sessionID - Call Id for which the applicable callback types is to be fetched.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTGetCallbackTypes(string sessionID)
		{
			tracer.finest("POMAgent::AGTGetCallbackTypes() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTGetCallbackTypes() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTGetCallbackTypes, this.agentID, new string[] { sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTGetCallbackTypes() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to get the callback destinations applicable for the given type and zonename for a call 
		 * represented by this object.
		 * @param callbackType - CallbackTypes for which the destinations have to be fetched.Valid values are POMCallbackTypeNow and 
		 * POMCallbackTypeForLater
		 * @param zoneName - ZoneName for the destinations to be fetched.
		 * @param sessionID - Call Id for which the applicable callback destinations is to be fetched.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTGetCallbackDestsForType(POMCallbackType callbackType, string zoneName, string sessionID)
		{
			tracer.finest("POMAgent::AGTGetCallbackDestsForType() - " + this.agentID);
			if (sessionID == null || zoneName == null)
			{
				tracer.error("POMAgent::AGTGetCallbackDestsForType() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			// Wire order is type, session ID, zone. zoneName goes last even though it is the
			// second parameter.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTGetCallbackDestsForType, this.agentID, new string[] { callbackType.ToString(), sessionID, zoneName });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTGetCallbackDestsForType() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}


		/**
		 * Desktop API Method to get the callback destinations applicable for the given type for a call represented by this object.
		 * @param callbackType - CallbackTypes for which the destinations have to be fetched.Valid values are POMCallbackTypeNow and 
		 * POMCallbackTypeForLater
		 * @param sessionID - Call Id for which the applicable callback destinations is to be fetched.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTGetCallbackDestsForType(POMCallbackType callbackType, string sessionID)
		{
			tracer.finest("POMAgent::AGTGetCallbackDestsForType() - " + this.agentID);
			if (sessionID == null || zoneName == null)
			{
				tracer.error("POMAgent::AGTGetCallbackDestsForType() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			// Sends only the type and the session ID. No zone field is included.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTGetCallbackDestsForType, this.agentID, new string[] { callbackType.ToString(), sessionID});

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTGetCallbackDestsForType() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to create a callback for a call represented by this object.
		 * @param callbackType - CallbackTypes for which callbackDest has to be set.Valid values are POMCallbackTypeNow and 
		 * POMCallbackTypeForLater
		 * @param callbackDest - CallbackDest that has to be used.
		 * @param callbackTime - CallbackTime that has to be used.
		 * @param callbackTimezone - CallbackTimezone that has to be used.
		 * @param callbackExpiryTime - CallbackExpiryTime that has to be used.
		 * @param contactNumber- CallbackContactNumber that has to be used.
		 * @param agentNotes - Agent notes That has to be added.
		 * @param sessionID - Call Id for which the callback has to be set.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful. 9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTCreateCallback (POMCallbackType callbackType, POMCallbackDest callbackDest, string callbackTime, string callbackTimezone, string callbackExpiryTime, POMContactNumber contactNumber, string agentNotes, string sessionID)
		{
			tracer.finest("POMAgent::AGTCreateCallback() - " + this.agentID);
			// callbackType is an enum and cannot be null, so it is the only argument left out of
			// this check.
			if (callbackDest == null || callbackTime == null || callbackTimezone == null || callbackExpiryTime == null || 
				contactNumber == null || agentNotes == null || sessionID == null)
			{
				tracer.error("POMAgent::AGTCreateCallback() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			// Eight positional fields in this order: type, destination, time, time zone, expiry,
			// contact number, notes, session ID.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTCreateCallback, this.agentID, new string[] { callbackType.ToString(), 
																													Helper.POMCallbackDestinationToString(callbackDest),
																													callbackTime, callbackTimezone, callbackExpiryTime, 
																													Helper.POMContactNumberToString(contactNumber),
																													agentNotes, sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTCreateCallback() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to get the error string corresponding to the error code.
		 * @param errorCode - ErrorCode for which the error string has to be obtained.
		 * 
		 * @return int - Return code 0 if successful.
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTGetErrorString(int errorCode)
		{
			tracer.finest("POMAgent::AGTGetErrorString() - " + this.agentID + " errorCode : " + errorCode.ToString());

			// No range check: any int is sent as its decimal text, so -1 becomes "-1".
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTGetErrorString, this.agentID, new string[] { errorCode.ToString() });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTGetErrorString() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to get the error string corresponding to the error code.
		 * @param errorCode - ErrorCode for which the error string has to be obtained.
		 * 
		 * @return int - Return code 0 if successful.
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTGetErrorInfo(POMErrorCode errorCode)
		{
			// The trace call sits inside the try. A null errorCode therefore throws there and is
			// reported as SDK_ERROR_SOCKET_READ_WRITE, not POM_INVALID_DATA.
			try
			{
				tracer.finest("POMAgent::AGTGetErrorInfo() - " + this.agentID + " errorCode : " + errorCode.errorCode + " apiName : " + errorCode.apiName);

				AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTGetErrorInfo, this.agentID, new string[] { Helper.POMErrorCodeToString(errorCode) });

				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTGetErrorInfo() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to preview Dial a call.
		 * @param contactNumber - ContactNumber to be dialed while preview dialing.
		 * @param sessionID - Call Id for which the preview dialing has to be done.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * 
		 * @return int - Return code 0 if successful.9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTPreviewDial(POMContactNumber contactNumber, string sessionID)
		{
			tracer.finest("POMAgent::AGTPreviewDial() - " + this.agentID);
			if (sessionID == null || contactNumber == null)
			{
				tracer.error("POMAgent::AGTPreviewDial() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			// The contact number goes first, then the session ID.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTPreviewDial, this.agentID, new string[] { Helper.POMContactNumberToString(contactNumber), sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTPreviewDial() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to cancel preview Dial a call.
		 * @param sessionID - Call Id for which the preview dial has to be cancled.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * 
		 * @return int - Return code 0 if successful.9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTPreviewCancel(string sessionID)
		{
			tracer.finest("POMAgent::AGTPreviewCancel() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTPreviewCancel() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTPreviewCancel, this.agentID, new string[] { sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTPreviewCancel() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to Accept a manual call.
		 * @param sessionID - Call Id for which the manual call has to be accepted.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * 
		 * @return int - Return code 0 if successful.9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTManualCallConnect(string sessionID)
		{
			tracer.finest("POMAgent::AGTManualCallConnect() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTManualCallConnect() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTManualCallConnect, this.agentID, new string[] { sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTManualCallConnect() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to get the customer details (pair separator is "," and key value separator is "="). 
		 * @param sessionID - Call Id for which the customer details have to be fetched.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * 
		 * @return int - Return code 0 if successful.9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTGetCustomerDetails(string sessionID)
		{
			tracer.finest("POMAgent::AGTGetCustomerDetails() - " + this.agentID);
			if (sessionID == null)
			{
				tracer.error("POMAgent::AGTGetCustomerDetails() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTGetCustomerDetails, this.agentID, new string[] { sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTGetCustomerDetails() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to set the customer details of the given key value pair. 
		 * @param pomKeyValuePair - Key and Value that has to be set.
		 * @param sessionID - Call Id for which the customer details have to be set.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * 
		 * @return int - Return code 0 if successful.9997 if invalid data
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTSetCustomerDetail(POMKeyValuePair pomKeyValuePair, string sessionID)
		{
			tracer.finest("POMAgent::AGTSetCustomerDetail() - " + this.agentID);
			if (sessionID == null || pomKeyValuePair == null)
			{
				tracer.error("POMAgent::AGTSetCustomerDetail() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			// The pair is flattened by Helper into one field, ahead of the session ID.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTSetCustomerDetail, this.agentID, new string[] { Helper.POMKeyValuePairToString(pomKeyValuePair), sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTSetCustomerDetail() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to Blend to Inbound 
		 * @return int - Return code 0 if successful. 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTBlendToInbound()
		{
			tracer.finest("POMAgent::AGTBlendToInbound() - " + this.agentID);

			// Parameterless command: only the command name and agent ID are supplied.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTBlendToInbound, this.agentID);

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTBlendToInbound() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to Blend to Outbound 
		 * @return int - Return code 0 if successful. 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTBlendToOutbound()
		{
			tracer.finest("POMAgent::AGTBlendToOutbound() - " + this.agentID);

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTBlendToOutbound, this.agentID);

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTBlendToOutbound() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to nailup an agent 
		 * @return int - Return code 0 if successful. 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTNailupAgent()
		{
			tracer.finest("POMAgent::AGTNailupAgent() - " + this.agentID);

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTNailupAgent, this.agentID);

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTNailupAgent() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to ready for nailup an agent 
		 * @return int - Return code 0 if successful. 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTReadyForNailup()
		{
			tracer.finest("POMAgent::AGTReadyForNailup() - " + this.agentID);

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTReadyForNailup, this.agentID);

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTReadyForNailup() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to indicate that nailup has broken 
		 * @return int - Return code 0 if successful. 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTLostNailing()
		{
			tracer.finest("POMAgent::AGTLostNailing() - " + this.agentID);

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTLostNailing, this.agentID);

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTLostNailing() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to indicate that logging out is pending till agent becomes ready 
		 * @return int - Return code 0 if successful. 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTPendingLogout()
		{
			tracer.fine("POMAgent::AGTPendingLogout() - " + this.agentID);

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTPendingLogout, this.agentID);

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTPendingLogout() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to indicate to Get Agent Status of another agent. 
		 * @param agentStatus - Agent Status that has to be sent
		 * @return int - Return code 0 if successful.
		 */
		public int GetAgentStatusResponse(POMAgentStatus agentStatus)
		{
			tracer.fine("POMAgent::GetAgentStatusResponse() - " + this.agentID);

			if (agentStatus == null)
			{
				tracer.error("POMAgent::GetAgentStatusResponse() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			// The whole status is flattened by Helper into a single field.
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.GetAgentStatusResponse, this.agentID, new string[] { Helper.POMAgentStatusToString(agentStatus) });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::GetAgentStatusResponse() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}


		/**
		 * Method to internally specify that underlying SDK is able to communicate with PAM for SDK internal agents and 
		 * the internal agent is ready to accept any calls.
		 * @param sc - SocketClient for communicating with other method.
		 * @param semiColonSeparatedAgentList - Semicolon separated list of agents.
		 */
		internal void AgentSDKConnected(SocketClient sc, string semiColonSeparatedAgentList)
		{
			tracer.fine("POMAgent::AgentSDKConnected() - " + this.agentID);
			tracer.fine("POMAgent::AgentSDKConnected() - setting sockClient for internal agent = " + this.agentID);

			// The client is stored even when sc is null, which detaches this agent from any
			// earlier client without sending anything.
			lock(socketLockObject)
			{
				tracer.finest("POMAgent::AgentSDKConnected() - Got lock ...");
				sockClient = sc;
			}
			if (sc != null)
			{
				// Sent on sc directly and outside the lock. Unlike the public methods, a write
				// failure here is logged and rethrown rather than turned into a return code. The
				// fields are the agent list first, then the factory's DLL version text.
				AgentCommand agentCommand = new AgentCommand(AgentAPIList.AgentSDKConnected, this.agentID, new string[] { semiColonSeparatedAgentList, POMAgentFactory.getDLLVersion().ToString() });
				try
				{
					sc.send(agentCommand);
				}
				catch (Exception eq)
				{
					tracer.error("Stack Trace : " + eq.StackTrace);
					throw eq;
				}
			}
			
		}
		/**
		 * Method to fetch the Primary PAM server for a given zone
		 * @zoneName - Zone to be requested
		 */
		internal int GetPAMForZone(String zoneName)
		{
			// Internal lookup. The zone name is sent as the only field, and the answer is not
			// awaited here.
			tracer.finest("POMAgent::GetPAMForZone() - " + this.agentID);

			if (zoneName == null)
			{
				tracer.error("POMAgent::GetPAMForZone() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.GetPAMForZone, this.agentID, new string[] { zoneName });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::GetPAMForZone() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to Add Agent Notes to Vector.
		 * @param agentNote - Current agent note.
		 * @return int - Return code 0 if successful. 9997 if invalid data.
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTAddAgentNote(String agentNote)
		{
			tracer.finest("POMAgent::AGTAddAgentNote() - " + this.agentID);
			if (agentNote == null)
			{
				tracer.error("POMAgent::AGTAddAgentNote() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTAddAgentNote, this.agentID, new string[] { agentNote });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTAddAgentNote() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to Refresh the Agent Notes list.
		 * @return int - Return code 0 if successful.
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTRefreshAgentNotes()
		{
			tracer.finest("POMAgent::AGTRefreshAgentNotes() - " + this.agentID);

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTRefreshAgentNotes, this.agentID);

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTRefreshAgentNotes() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to get Timezones.
		 * @return int - Return code 0 if successful.
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTGetTimezones()
		{
			tracer.finest("POMAgent::AGTGetTimezones() - " + this.agentID);

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTGetTimezones, this.agentID);

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTGetTimezones() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to available for Nailup.
		 * @return int - Return code 0 if successful.
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTAvailableForNailup()
		{
			tracer.finest("POMAgent::AGTAvailableForNailup() - " + this.agentID);

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTAvailableForNailup, this.agentID);

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTAvailableForNailup() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to indicate that agent has logged off from the underlying SDK.
		 * @return int - Return code 0 if successful.
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTAgentDisconnected()
		{
			tracer.finest("POMAgent::AGTAgentDisconnected() - " + this.agentID);

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTAgentDisconnected, this.agentID);

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTAgentDisconnected() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to add contact to DNC
		 * @param addressList - addressList Of POMAttributes
		 * @return int - Return code 0 if successful. 9997 if invalid data.
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTAddToDNC(POMAttribute[] addressList)
		{
			tracer.finest("POMAgent::AGTAddToDNC() - " + this.agentID);

			if (addressList == null)
			{
				tracer.error("POMAgent::AGTAddToDNC() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			// Every attribute is followed by the delimiter, the last one included. Two attributes
			// A and B give A, delimiter, B, delimiter. An empty array sends an empty string.
			string strAttribute = "";
			for (int i = 0; i < addressList.Length; i++)
			{
				POMAttribute pomAttribute = addressList[i];
				strAttribute = strAttribute + Helper.POMAttributeToString(pomAttribute) + SocketUtil.responseItemDelimeter;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTAddToDNC, this.agentID, new string[] { strAttribute});

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTAddToDNC() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to get list of Zones.
		 * @return int - Return code 0 if successful.
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTGetZoneList()
		{
			tracer.finest("POMAgent::AGTGetZoneList() - " + this.agentID);

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTGetZoneList, this.agentID);

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTGetZoneList() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to Check if a contact is in DNC.
		 * @param phoneValue - Phone value of the contact.
		 * @param sessionID - Current Session ID.
		 * @return int - Return code 0 if successful. 9997 if invalid data.
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTIsInDNC(String phoneValue, String sessionID)
		{
			tracer.finest("POMAgent::AGTIsInDNC() - " + this.agentID);

			if (sessionID == null || phoneValue == null)
			{
				tracer.error("POMAgent::AGTIsInDNC() - Invalid argument.");
				return (int)ErrorCodes.POM_INVALID_DATA;
			}

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTIsInDNC, this.agentID, new string[] { phoneValue, sessionID });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTIsInDNC() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to save this instance of the agent to file.
		 * @return int - Return code 0 if successful. 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTSaveAgentForHA()
		{
			tracer.fine("POMAgent::AGTSaveAgentForHA() - " + this.agentID);

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTSaveAgentForHA, this.agentID);

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTSaveAgentForHA() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to Skill the agent at the PAM by sending list of skills' with levels
		 * @param agentSkills - List of agent skills to be sent
		 * @return int - Return code 0 if successful.
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTSkillsChanged(POMAgentSkill[] agentSkills)
		{
			tracer.finest("POMAgent::AGTSkillsChanged() - " + this.agentID);

			//convert the argument from POMAgentSkill to String type
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTSkillsChanged, this.agentID, new string[] { Helper.ConvertPOMAgentSkillArrayToString(agentSkills) });

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTSkillsChanged() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}

		/**
		 * Desktop API Method to get contact attributes. Configuration manager must implement the appropriate callback to return
		 * configured contact attributes accordingly.
		 * @return int - Return code 0 if successful.
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTGetContactAttributes()
		{
			tracer.finest("POMAgent::AGTGetContactAttributes() - " + this.agentID);

			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTGetContactAttributes, this.agentID);

			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTGetContactAttributes() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}
		
		/**
		 * Desktop API Method to retrieve Work Request Id(unique Id of the created task) for particular contact
		 * On struck of a key call Retrieve Work Request Id
		 * @param sessionID - Call Id to be used to Get Work Request Id.
		 * Correlate this value with the same that occurs in like objects like POMContact.
		 * @return int - Return code 0 if successful.
		 * 
		 * @return int - Return code 9996 meaning SDK Error.Operation Failed.May be due to network failures.
		 */
		public int AGTGetWorkRequestId(String sessionID)
		{
			tracer.finest("POMAgent::AGTGetWorkRequestId() - " + this.agentID);
			AgentCommand agentCommand = new AgentCommand(AgentAPIList.AGTGetWorkRequestId, this.agentID, new string[] { sessionID });
			try
			{
				lock (socketLockObject)
				{
					sockClient.send(agentCommand);
				}
			}
			catch (Exception eq)
			{
				tracer.error("POMAgent::AGTGetWorkRequestId() Stack Trace : " + eq.StackTrace);
				return (int)ErrorCodes.SDK_ERROR_SOCKET_READ_WRITE;
			}
			return (int)ErrorCodes.SDK_ERROR_CODE_NONE;
		}
	}
}
