namespace SOLRENEX.PELTALIN.Client.Business.Common
{
    using System;
    using System.ServiceModel;

    /// <summary>
    /// Extension helpers that run WCF channel calls, log communication failures and close or abort
    /// the channel before rethrowing.
    /// </summary>
    public static class ChannelExtensions
    {
        /// <summary>
        /// Log error messages using
        /// the environment storage logger
        /// </summary>
        /// <param name="ex">Exception to log</param>
        public static void LogErrorMessage(Exception ex)
        {
            // The message and the stack trace go into one log entry, with each followed by a
            // newline.
            string errorMessage = string.Format("Message: {0}{1}StackTrace: {2}{3}", ex.Message, Environment.NewLine, ex.StackTrace, Environment.NewLine);

            EnvironmentStorageLogger.Instance.Error(errorMessage);
        }

        /// <summary>
        /// Returns a type of TResult and invokes a function of type Func<T, TResult> given a delegate of type T
        /// The delegate allows the caller to access the service client channel, 
        /// pass in specific parameters they want to have validation occur on,
        /// handle result type(s) specific to the service call
        /// and log or handle exceptions
        /// </summary>
        /// <typeparam name="T">The service client channel type</typeparam>
        /// <typeparam name="TResult">The service call(s) return type. Could be any type.</typeparam>
        /// <param name="serviceChannel">The service client channel</param>
        /// <param name="func">Sample delegate </param>
        /// <returns>TResult type</returns>
        public static TResult Invoke<T, TResult>(this T serviceChannel, Func<T, TResult> func)
            where T : ICommunicationObject
        {
            // The caught exception is held here and rethrown from finally only after logging and
            // channel cleanup. Throwing it as a variable replaces its original stack trace, though
            // the log above keeps the first one.
            Exception exception = null;

            TResult result = default(TResult);

            // The try catch is used to handle the general communication exceptions that result when attempting to call a service operation.
            try
            {
                // This is where the call to a service operation is equal to the delegate.
                result = func(serviceChannel);
            }
            catch (TimeoutException te)
            {
                exception = te;

                ChannelExtensions.LogErrorMessage(te);

                // Created channels are closed and Faulted ones are aborted. Channels in Opened or
                // other states are left as they are, and the caller still owns them.
                if (serviceChannel != null)
                {
                    // Close the client object if it is in a created state.
                    if (serviceChannel.State == CommunicationState.Created)
                    {
                        CloseChannel(serviceChannel);
                    }
                    else if (serviceChannel.State == CommunicationState.Faulted)
                    {
                        // The client object is in a faulted state. Call the Abort method.
                        serviceChannel.Abort();
                    }
                }
            }
            catch (CommunicationException ce)
            {
                // FaultException derives from CommunicationException, so service faults are also
                // logged, cleaned up and rethrown here. Any other exception type passes through
                // without logging.
                exception = ce;

                ChannelExtensions.LogErrorMessage(ce);

                if (serviceChannel != null)
                {
                    // Close the client object if it is in a created state.
                    if (serviceChannel.State == CommunicationState.Created)
                    {
                        CloseChannel(serviceChannel);
                    }
                    else if (serviceChannel.State == CommunicationState.Faulted)
                    {
                        // The client object is in a faulted state. Call the Abort method.
                        serviceChannel.Abort();
                    }
                }
            }
            finally
            {
                if (exception != null)
                    throw exception;
            }

            // Reached only on success; after a failure the exception always propagates and no
            // default value is returned.
            return result;
        }

        /// <summary>
        /// Invokes a void function of type Action<T> given a delegate of type T
        /// The delegate allows the caller to access the service client channel, 
        /// pass in specific parameters they want to have validation occur on,
        /// handle result type(s) specific to the service call
        /// and log or handle exceptions
        /// </summary>
        /// <typeparam name="T">The service client channel type</typeparam>
        /// <param name="serviceChannel">The service client channel</param>
        /// <param name="func">Delegate</param>
        public static void Invoke<T>(this T serviceChannel, Action<T> func)
            where T : ICommunicationObject
        {
            // Same handling as the TResult overload, for calls that return nothing.
            Exception exception = null;

            // The try catch is used to handle the general communication exceptions that result when attempting to call a service operation.
            try
            {
                // This is where the call to a service operation is equal to the delegate.
                func(serviceChannel);
            }
            catch (TimeoutException te)
            {
                exception = te;

                ChannelExtensions.LogErrorMessage(te);

                if (serviceChannel != null)
                {
                    // Close the client object if it is in a created state.
                    if (serviceChannel.State == CommunicationState.Created)
                    {
                        CloseChannel(serviceChannel);
                    }
                    else if (serviceChannel.State == CommunicationState.Faulted)
                    {
                        // The client object is in a faulted state. Call the Abort method.
                        serviceChannel.Abort();
                    }
                }
            }
            catch (CommunicationException ce)
            {
                exception = ce;

                ChannelExtensions.LogErrorMessage(ce);

                if (serviceChannel != null)
                {
                    // Close the client object if it is in a created state.
                    if (serviceChannel.State == CommunicationState.Created)
                    {
                        CloseChannel(serviceChannel);
                    }
                    else if (serviceChannel.State == CommunicationState.Faulted)
                    {
                        // The client object is in a faulted state. Call the Abort method.
                        serviceChannel.Abort();
                    }
                }
            }
            finally
            {
                if (exception != null)
                    throw exception;
            }
        }

        /// <summary>
        /// Avoid calling serviceChannel.Close() on its own 
        /// to prevent exceptions around Time out and other
        /// potential exceptions can not digested correctly
        /// by the service
        /// </summary>
        /// <typeparam name="T">The service channel type</typeparam>
        /// <param name="serviceChannel">The service channel</param>
        public static void CloseChannel<T>(T serviceChannel)
            where T : ICommunicationObject
        {
            try
            {
                // Close can time out on a slow or broken connection; the channel is then aborted
                // so it is not left half-closed. Other exceptions from Close are not caught and
                // propagate to the caller.
                serviceChannel.Close();
            }
            catch (TimeoutException te)
            {
                ChannelExtensions.LogErrorMessage(te);

                if (serviceChannel != null)
                {
                    serviceChannel.Abort();
                }
            }
        }
    }
}
