/*
 * Transfers three kinds of image to a connected device using register writes through
 * connectionManager: a remote RAM loader, a base firmware for Base1 or Base2, and a remote
 * firmware. Each method follows the same sequence. It writes a Start request to register 768,
 * sends every entry of a HexFile dictionary as a packet to register 773, then writes an End
 * request to 768, and a null status from any write counts as success. Failure statuses are sorted
 * by substring into connection loss or device error, and the event code in register 783 is read
 * either to report the reason or to retry while the device reports busy. The methods share form
 * fields: status, failureStatus, isFailed and the per-target failure flags decide whether later
 * stages run, while pauseDownload, resetEvent and userCancelled let a pause or cancel take effect
 * between packet writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

using KinosGUI.Firmware_Update.Firmware_Update_User_Controls;
using KinosGUI;
using KinosGUI.Helpers;
using Ionic.Zip;
using KinosGUI.Properties;

namespace KinosGUI.Firmware_Update
{
	public partial class FirmwareUpdate : Form
	{
		/// <summary>
		/// Sends the remote RAM loader image and returns true only if isFailed is still false at
		/// the end; a cancellation returns false at once without sending the End request. isFailed
		/// is read and set here but never cleared, so a failure flag left set by an earlier step
		/// makes each stage of this method skip and the result false. progressBarIncrement is
		/// passed unchanged to the system progress bar after each packet write.
		/// </summary>
		private bool RemoteRAMLoaderDownload(IPage page, int progressBarIncrement)
		{
			bool download = false;
			int packetRetry = 0;
			string eventCodeStr = string.Empty;
			int retry = 0;
			int failureInt = 0;
			PacketManagement packetManagement = new PacketManagement();
			// The size from the manifest's remote RAM loader entry goes into the Start request.
			int RAMLoaderRemoteFileSize = HexFile.GetFileSize(packageManifestVerify.RemoteRAMLoader.Name, packageManifestVerify);
			FWUpdateRequest fwRequest = new FWUpdateRequest();
			byte[] startRequestRemoteRAM = fwRequest.GetBytes(ActionField.Start, FWDeviceType.RAMLoaderRemote, RAMLoaderRemoteFileSize);
			string startRequestRemoteRAMString = fwRequest.GetStringFromByte(startRequestRemoteRAM);
			// The system bar is given 10 before the Start request is written.
			page.SetControl("progressBarSystemInfo", "10");
			// This loop only repeats through the continue in the busy branch; every other path
			// reaches the final break after one pass.
			while (true)
			{
				// Register 768 takes Start and End requests; a null status means the write went
				// through, which falls straight to the break.
				status = connectionManager.WriteMultipleRegisters("768", startRequestRemoteRAMString);
				if (status != null)
				{
					// 0x8000FFFF marks a write the device refused; the single register at 783 is
					// then read to learn why, its value coming back as hex text in eventCodeStr.
					if (status.Contains("0x8000FFFF"))
					{
						failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out eventCodeStr);
						if (failureStatus != null)
						{
							// If the event-code read itself fails, the reason comes from that
							// read's status: 0x80004005 is shown as a lost connection, and
							// anything else as a device error that also sets isFailed. The
							// connection-lost branch leaves isFailed as it was in this method.
							if (failureStatus.Contains("0x80004005"))
							{
								DisplayConnectionLostFWUpdateRequest(page, "RemoteRAMLoader", "connection lost");
							}
							else
							{
								isFailed = true;
								DisplayConnectionLostFWUpdateRequest(page, "RemoteRAMLoader", "deviceError");
							}
						}
						else
						{
							// HexNumber parsing reads the text as hexadecimal without a 0x prefix,
							// so "1A" becomes 26; non-hex text makes int.Parse throw
							// FormatException.
							failureInt = int.Parse(eventCodeStr, System.Globalization.NumberStyles.HexNumber);
							// Busy is the only reason that repeats the Start request: up to 60
							// busy replies loop back with continue, and the 61st gives up through
							// DeviceBusy. Any other code is reported through FailureReason and the
							// loop ends.
							if (failureInt == Convert.ToInt32(GetFailureReason.ServerDeviceBusy))
							{
								retry++;
								if (retry >= 61)
								{
									DeviceBusy(page, "RemoteRAMLoader");
								}
								else
								{
									GetFailureReasonFromDeviceComparisonWindow((GetFailureReason)failureInt);
									continue;
								}
							}
							else
							{
								FailureReason(failureInt, page, "RemoteRAMLoader");
							}
						}
						// Clears the busy counter on every non-busy outcome of a refused write
						// before the loop exits.
						retry = 0;
					}
					else
					{
						// For other error statuses, 0x80004005 and 0x80004004 are treated as a
						// lost connection, and everything else as a device error that sets
						// isFailed.
						if (status.Contains("0x80004005") || status.Contains("0x80004004"))
						{
							DisplayConnectionLostFWUpdateRequest(page, "RemoteRAMLoader", "connection lost");
						}
						else
						{
							isFailed = true;
							DisplayConnectionLostFWUpdateRequest(page, "RemoteRAMLoader", "deviceError");
						}
					}
				}
				break;
			}
			if (!isFailed)
			{
				page.SetControl("lbMessage", Resources.FW_Update_DownloadingRemoteRAMLoader);
			}
			// A four-byte header is reused for every packet: three address bytes followed by one
			// frame-count byte, all overwritten for each entry.
			byte[] ramLoaderRemote = new byte[4];
			// count rises on every write attempt, retries included, while hexCount follows the
			// dictionary entries.
			int hexCount = 0, percentComplete = 0,count=0;
			if(!isFailed)
			{
				// Each dictionary entry becomes one packet; the key supplies the address and the
				// value supplies the payload bytes.
				foreach (KeyValuePair<int, byte[]> element in HexFile.dictRemoteRAM)
				{
					//Element is the key value pair.
					int key = element.Key;
					byte[] tmpRAMLoaderRemote = element.Value;
					// BitConverter returns the key's bytes in host order. On a little-endian host,
					// indexes 0 to 2 are the three lowest bytes, so key 0x012345 becomes 45 23 01
					// and any fourth byte is dropped.
					byte[] addressBytes = BitConverter.GetBytes(key);
					ramLoaderRemote[0] = addressBytes[0];
					ramLoaderRemote[1] = addressBytes[1];
					ramLoaderRemote[2] = addressBytes[2];
					ushort HexFramesCnt;
					// The frame count is looked up by the entry's position rather than its key, so
					// the nth entry pairs with index n; a missing index leaves HexFramesCnt at 0.
					HexFile.dictRemoteRAMNumberOfHexFrames.TryGetValue(hexCount, out HexFramesCnt);
					hexCount++;
					byte[] numberOfHexFramesBytes = BitConverter.GetBytes(HexFramesCnt);
					// Only the low byte of the 16-bit count is sent, so a count of 300 would go
					// out as 44.
					ramLoaderRemote[3] = numberOfHexFramesBytes[0];
					// The packet is the header followed by the payload; for example, a 4-byte
					// header and a 16-byte payload give 20 bytes.
					byte[] packetWithoutCRC = new byte[ramLoaderRemote.Length + tmpRAMLoaderRemote.Length];
					System.Array.Copy(ramLoaderRemote, 0, packetWithoutCRC, 0, ramLoaderRemote.Length);
					System.Array.Copy(tmpRAMLoaderRemote, 0, packetWithoutCRC, ramLoaderRemote.Length, tmpRAMLoaderRemote.Length);
					var packet = packetManagement.GetStringFromByte(packetWithoutCRC);
					// Each packet gets up to three write attempts.
					packetRetry = 0;
					do
					{
						// A pause blocks this thread on resetEvent until it is signalled. The
						// cancel check comes after it, so a cancel issued during the pause takes
						// effect before the next write.
						if (this.pauseDownload)
						{
							resetEvent.WaitOne();
						}
						if (this.userCancelled)
						{
							// Cancelling returns immediately, leaving the End request unsent.
							return false;
						}
						// Register 773 carries the data packets.
						status = connectionManager.WriteMultipleRegisters("773", packet);
						page.SetControl("progressBarSystemInfo", progressBarIncrement.ToString());
						count++;
						// Percentage is attempts over entries: 50 writes of a 200-entry image show
						// 25%. Because retries also add to count, the figure can run ahead of the
						// entries actually sent.
						percentComplete = (100 * count) / HexFile.dictRemoteRAM.Count;
						page.SetControl("lbMessage", Resources.FW_Update_DownloadingRemoteRAMLoader);
						page.SetControl("lblProgress", percentComplete + "%");
						if (status != null)
						{
							if (status.Contains("0x8000FFFF"))
							{
								// A refused packet is resent while fewer than three attempts have
								// been made. On the third refusal the event code is read and
								// reported, and the retry loop for this packet stops.
								packetRetry++;
								if (packetRetry >= 3)
								{
									failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out eventCodeStr);
									if (failureStatus != null)
									{
										if (failureStatus.Contains("0x80004005"))
										{
											DisplayConnectionLostFWUpdateRequest(page, "RemoteRAMLoader", "connection lost");
										}
										else
										{
											isFailed = true;
											DisplayConnectionLostFWUpdateRequest(page, "RemoteRAMLoader", "deviceError");
										}
									}
									else
									{
										failureInt = int.Parse(eventCodeStr, System.Globalization.NumberStyles.HexNumber);
										FailureReason(failureInt, page, "RemoteRAMLoader");
									}
									// This leaves only the do-while for this packet; the outer
									// foreach moves on unless isFailed has been set.
									break;
								}
							}
							else
							{
								if (status.Contains("0x80004005") || status.Contains("0x80004004"))
								{
									DisplayConnectionLostFWUpdateRequest(page, "RemoteRAMLoader", "connection lost");
								}
								else
								{
									isFailed = true;
									DisplayConnectionLostFWUpdateRequest(page, "RemoteRAMLoader", "deviceError");
								}
								// Any other error status stops the retries for this packet at
								// once.
								break;
							}
						}
						else
						{
							// A null status means the packet was accepted, so the loop moves on to
							// the next entry.
							break;
						}
					}
					while (packetRetry < 3);

					// Only isFailed ends the transfer early; a reported failure that leaves it
					// false lets the next packet be sent.
					if (isFailed)
					{
						break;
					}
				}
			}
			if (!isFailed)
			{
				page.SetControl("lbMessage", Resources.FW_Update_RemoteRAMLoaderDownloaded);
			}

			if (!isFailed)
			{
				// The End request carries size 0 for the RAM loader, whereas the firmware End
				// requests repeat the file size.
				byte[] ramLoaderRemoteEnd = fwRequest.GetBytes(ActionField.End, FWDeviceType.RAMLoaderRemote, 0);
				string ramLoaderRemoteEndString = fwRequest.GetStringFromByte(ramLoaderRemoteEnd);
				page.SetControl("progressBarSystemInfo", "10");
				// The busy counter restarts so the End handshake gets its own 60 busy retries.
				retry = 0;
				while (true)
				{
					// The same handshake rules as the Start request apply: null is success, busy
					// repeats up to 60 times, and other failures are reported once.
					status = connectionManager.WriteMultipleRegisters("768", ramLoaderRemoteEndString);
					if (status != null)
					{
						if (status.Contains("0x8000FFFF"))
						{
							failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out eventCodeStr);
							if (failureStatus != null)
							{
								if (failureStatus.Contains("0x80004005"))
								{
									DisplayConnectionLostFWUpdateRequest(page, "RemoteRAMLoader", "connection lost");
								}
								else
								{
									isFailed = true;
									DisplayConnectionLostFWUpdateRequest(page, "RemoteRAMLoader", "deviceError");
								}
							}
							else
							{
								failureInt = int.Parse(eventCodeStr, System.Globalization.NumberStyles.HexNumber);
								if (failureInt == Convert.ToInt32(GetFailureReason.ServerDeviceBusy))
								{
									retry++;
									if (retry >= 61)
									{
										DeviceBusy(page, "RemoteRAMLoader");
									}
									else
									{
										GetFailureReasonFromDeviceComparisonWindow((GetFailureReason)failureInt);
										continue;
									}
								}
								else
								{
									FailureReason(failureInt, page, "RemoteRAMLoader");
								}
							}
							retry = 0;
						}
						else
						{
							if (status.Contains("0x80004005") || status.Contains("0x80004004"))
							{
								DisplayConnectionLostFWUpdateRequest(page, "RemoteRAMLoader", "connection lost");
							}
							else
							{
								isFailed = true;
								DisplayConnectionLostFWUpdateRequest(page, "RemoteRAMLoader", "deviceError");
							}
						}
					}
					break;
				}
			}
			// The result depends only on isFailed.
			if (!isFailed)
			{
				download = true;
			}
			return download;
		}

		/// <summary>
		/// Sends the base firmware image to Base1 when firmwareType is 1 and to Base2 for any other
		/// value. Unlike the other two methods, it returns true on failure, computed from isFailed
		/// together with isBase1Failed or isBase2Failed for the chosen target; a cancellation
		/// returns false. percentageCount is the caller's running count of packets already shown;
		/// it is advanced locally once per entry and divided by totalPercentageCount to give the
		/// overall percentage label.
		/// </summary>
		private bool BaseFirmwareDownload(IPage page, int firmwareType, int totalNumberPresent, int percentageCount)
		{
			PacketManagement packetManagement = new PacketManagement();
			FWUpdateRequest fwRequest = new FWUpdateRequest();
			int eventCode;
			int retry = 0;
			int packetRetry = 0;
			int failureInt = 0;
			int hexPacketCount = HexFile.dictBaseFWNumberOfHexFrames.Count;
			int percentageIncrement;
			bool hasFailedCheck = false;
			// percentageIncrement is the value handed to the progress bars on each packet write.
			// It is a fixed budget divided by the packet count: 6000 with three targets present,
			// 11000 with two, and 25000 otherwise, so 6000 / 600 packets = 10. An empty image uses
			// 100, which avoids dividing by zero.
			if (hexPacketCount == 0)
			{
				percentageIncrement = 100;
			}
			else if (totalNumberPresent == 3)
			{
				percentageIncrement = 6000 / hexPacketCount;
			}
			else if (totalNumberPresent == 2)
			{
				percentageIncrement = 11000 / hexPacketCount;
			}
			else
			{
				percentageIncrement = 25000 / hexPacketCount;
			}
			string eventCodeStr = string.Empty;
			// The chosen target's own bar is reset to 0 before anything is sent.
			if (firmwareType == 1)
			{
				page.SetControl("progBarBase1Update", "0");
			}
			else
			{
				page.SetControl("progBarBase2Update", "0");
			}

			// The size comes from the manifest's base firmware entry; both targets use that same
			// entry.
			int baseFWFileSize = HexFile.GetFileSize(packageManifestVerify.BaseFirmware.Name, packageManifestVerify);
			// The six-byte array is replaced by the GetBytes result in both branches.
			byte[] startRequestBaseFW = new byte[6];
			if (firmwareType == 1)
			{
				startRequestBaseFW = fwRequest.GetBytes(ActionField.Start, FWDeviceType.FWBase1, baseFWFileSize);
			}
			else
			{
				startRequestBaseFW = fwRequest.GetBytes(ActionField.Start, FWDeviceType.FWBase2, baseFWFileSize);
			}
			string startRequestBaseFWString = fwRequest.GetStringFromByte(startRequestBaseFW);
			// Start handshake, with the same rules as the RAM loader: a null status ends the loop,
			// busy codes loop back up to 60 times, and anything else is reported once against
			// Base1 or Base2.
			while (true)
			{
				status = connectionManager.WriteMultipleRegisters("768", startRequestBaseFWString);
				if (status != null)
				{
					if (status.Contains("0x8000FFFF"))
					{
						failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out eventCodeStr);
						if (failureStatus != null)
						{
							if (failureStatus.Contains("0x80004005"))
							{
								if (firmwareType == 1)
								{
									DisplayConnectionLostFWUpdateRequest(page, "Base1", "connection lost");
								}
								else
								{
									DisplayConnectionLostFWUpdateRequest(page, "Base2", "connection lost");
								}
							}
							else
							{
								isFailed = true;
								if (firmwareType == 1)
								{
									DisplayConnectionLostFWUpdateRequest(page, "Base1", "deviceError");
								}
								else
								{
									DisplayConnectionLostFWUpdateRequest(page, "Base2", "deviceError");
								}
							}
						}
						else
						{
							eventCode = int.Parse(eventCodeStr, System.Globalization.NumberStyles.HexNumber);
							if (eventCode == Convert.ToInt32(GetFailureReason.ServerDeviceBusy))
							{
								retry++;
								if (retry >= 61)
								{
									if (firmwareType == 1)
									{
										DeviceBusy(page, "Base1");
									}
									else
									{
										DeviceBusy(page, "Base2");
									}
								}
								else
								{
									// While the device is busy, the reason is passed to the
									// update-progress reporting with the target name before the
									// request is sent again.
									if (firmwareType == 1)
									{
										GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)eventCode, "Base1");
									}
									else
									{
										GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)eventCode, "Base2");
									}
									continue;
								}
							}
							else
							{
								if (firmwareType == 1)
								{
									FailureReason(eventCode, page, "Base1");
								}
								else
								{
									FailureReason(eventCode, page, "Base2");
								}
							}
						}
						retry = 0;
					}
					else
					{
						if (status.Contains("0x80004005") || status.Contains("0x80004004"))
						{
							if (firmwareType == 1)
							{
								DisplayConnectionLostFWUpdateRequest(page, "Base1", "connection lost");
							}
							else
							{
								DisplayConnectionLostFWUpdateRequest(page, "Base2", "connection lost");
							}
						}
						else
						{
							isFailed = true;
							if (firmwareType == 1)
							{
								DisplayConnectionLostFWUpdateRequest(page, "Base1", "deviceError");
							}
							else
							{
								DisplayConnectionLostFWUpdateRequest(page, "Base2", "deviceError");
							}
						}
					}
				}
				break;
			}

			// isBase1Failed and isBase2Failed are not set in this method; they are read so that a
			// failure already recorded for this base also skips the transfer.
			if (firmwareType == 1)
			{
				hasFailedCheck = isFailed || isBase1Failed;
			}
			else
			{
				hasFailedCheck = isFailed || isBase2Failed;
			}

			// The target bar and the overall bar are given 10 once the Start stage has passed
			// without a failure flag.
			if (!hasFailedCheck)
			{
				if (firmwareType == 1)
				{
					page.SetControl("progBarBase1Update", "10");
					page.SetControl("progBarSystem", "10");
				}
				else
				{
					page.SetControl("progBarBase2Update", "10");
					page.SetControl("progBarSystem", "10");
				}
			}
			// The header layout matches the RAM loader: three address bytes, then the low byte of
			// the frame count.
			byte[] baseFirmware = new byte[4];
			int count = 0;
			if (!hasFailedCheck)
			{
				page.SetControl("lblDownloadUpdate", Resources.FW_Update_DownloadingBaseFW);
				foreach (KeyValuePair<int, byte[]> element in HexFile.dictBaseFW)
				{
					//Element is the key value pair.
					int key = element.Key;
					byte[] tmpBaseFW = element.Value;
					byte[] addressBytes = BitConverter.GetBytes(key);
					baseFirmware[0] = addressBytes[0];
					baseFirmware[1] = addressBytes[1];
					baseFirmware[2] = addressBytes[2];
					ushort HexFramesCnt;
					// count indexes the frame-count table by entry position, and percentageCount
					// advances once per entry, not once per attempt.
					HexFile.dictBaseFWNumberOfHexFrames.TryGetValue(count, out HexFramesCnt);
					count++;
					percentageCount++;
					byte[] numberOfHexFramesBytes = BitConverter.GetBytes(HexFramesCnt);
					baseFirmware[3] = numberOfHexFramesBytes[0];
					byte[] packetWithoutCRC = new byte[baseFirmware.Length + tmpBaseFW.Length];
					System.Array.Copy(baseFirmware, 0, packetWithoutCRC, 0, baseFirmware.Length);
					System.Array.Copy(tmpBaseFW, 0, packetWithoutCRC, baseFirmware.Length, tmpBaseFW.Length);
					var packet = packetManagement.GetStringFromByte(packetWithoutCRC);
					packetRetry = 0;
					do
					{
						if (this.pauseDownload)
						{
							resetEvent.WaitOne();
						}
						if (this.userCancelled)
						{
							return false;
						}
						status = connectionManager.WriteMultipleRegisters("773", packet);
						if (firmwareType == 1)
						{
							// Overall label: with percentageCount 101 and totalPercentageCount
							// 400, integer division gives 25%. It is recalculated on every
							// attempt, so a retried packet repeats the same figure.
							int percentDisplay = (100 * percentageCount) / totalPercentageCount;
							page.SetControl("progBarBase1Update", percentageIncrement.ToString());
							page.SetControl("progBarSystem", percentageIncrement.ToString());
							page.SetControl("lblDownloadUpdate", Resources.FW_Update_DownloadingBaseFW);
							page.SetControl("lblProgress", percentDisplay + "%");
						}
						else
						{
							int percentDisplay = (100 * percentageCount) / totalPercentageCount;
							page.SetControl("progBarBase2Update", percentageIncrement.ToString());
							page.SetControl("progBarSystem", percentageIncrement.ToString());
							page.SetControl("lblDownloadUpdate", Resources.FW_Update_DownloadingBaseFW);
							page.SetControl("lblProgress", percentDisplay + "%");
						}
						if (status != null)
						{
							if (status.Contains("0x8000FFFF"))
							{
								// Three refusals of one packet end its retries and trigger the
								// event-code read. Unlike the handshake there is no busy loop
								// here, so any parsed code goes straight to FailureReason.
								packetRetry++;
								if (packetRetry >= 3)
								{
									failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out eventCodeStr);
									if (failureStatus != null)
									{
										if (failureStatus.Contains("0x80004005"))
										{
											if (firmwareType == 1)
											{
												DisplayConnectionLostFWUpdateRequest(page, "Base1", "connection lost");
											}
											else
											{
												DisplayConnectionLostFWUpdateRequest(page, "Base2", "connection lost");
											}
										}
										else
										{
											isFailed = true;
											if (firmwareType == 1)
											{
												DisplayConnectionLostFWUpdateRequest(page, "Base1", "deviceError");
											}
											else
											{
												DisplayConnectionLostFWUpdateRequest(page, "Base2", "deviceError");
											}
										}
									}
									else
									{
										failureInt = int.Parse(eventCodeStr, System.Globalization.NumberStyles.HexNumber);
										if (firmwareType == 1)
										{
											FailureReason(failureInt, page, "Base1");
										}
										else
										{
											FailureReason(failureInt, page, "Base2");
										}
									}
									// Only this packet's retry loop is left; the per-packet
									// failure check below decides whether the transfer continues.
									break;
								}
							}
							else
							{
								if (status.Contains("0x80004005") || status.Contains("0x80004004"))
								{
									if (firmwareType == 1)
									{
										DisplayConnectionLostFWUpdateRequest(page, "Base1", "connection lost");
									}
									else
									{
										DisplayConnectionLostFWUpdateRequest(page, "Base2", "connection lost");
									}
								}
								else
								{
									isFailed = true;
									if (firmwareType == 1)
									{
										DisplayConnectionLostFWUpdateRequest(page, "Base1", "deviceError");
									}
									else
									{
										DisplayConnectionLostFWUpdateRequest(page, "Base2", "deviceError");
									}
								}
								// Any other error status stops the retries for this packet at
								// once.
								break;
							}
						}
						else
						{
							// A null status means the packet was accepted.
							break;
						}
					}
					while (packetRetry < 3);

					// Rechecked after every packet, so a failure raised while sending ends the
					// loop before the next packet.
					if (firmwareType == 1)
					{
						hasFailedCheck = isFailed || isBase1Failed;
					}
					else
					{
						hasFailedCheck = isFailed || isBase2Failed;
					}

					if (hasFailedCheck)
					{
						break;
					}
				}
			}

			// Recomputed before each later stage, because the flags may have changed during the
			// packet loop.
			if (firmwareType == 1)
			{
				hasFailedCheck = isFailed || isBase1Failed;
			}
			else
			{
				hasFailedCheck = isFailed || isBase2Failed;
			}
			if (!hasFailedCheck)
			{
				page.SetControl("lblDownloadUpdate", Resources.FW_Update_BaseFWDownloaded);
			}
			else
			{
				// On failure, the overall bar is cleared only when neither the other base nor the
				// remote is ticked on the update page; those states are read from currentPage as
				// an UpdateProgress.
				IPage currentPageAsIPage = currentPage as IPage;
				if (firmwareType == 1)
				{
					if (!(currentPageAsIPage as UpdateProgress).Base2UpdateChecked && !(currentPageAsIPage as UpdateProgress).RemoteUpdateChecked)
					{
						currentPageAsIPage.SetControl("progBarSystem", "0");
					}
				}
				else
				{
					if (!(currentPageAsIPage as UpdateProgress).Base1UpdateChecked && !(currentPageAsIPage as UpdateProgress).RemoteUpdateChecked)
					{
						currentPageAsIPage.SetControl("progBarSystem", "0");
					}
				}
			}

			if (firmwareType == 1)
			{
				hasFailedCheck = isFailed || isBase1Failed;
			}
			else
			{
				hasFailedCheck = isFailed || isBase2Failed;
			}
			if (!hasFailedCheck)
			{
				if (firmwareType == 1)
				{
					// The End request repeats the file size and reuses the header array variable.
					baseFirmware = fwRequest.GetBytes(ActionField.End, FWDeviceType.FWBase1, baseFWFileSize);
				}
				else
				{
					baseFirmware = fwRequest.GetBytes(ActionField.End, FWDeviceType.FWBase2, baseFWFileSize);
				}
				string baseFirmwareString = fwRequest.GetStringFromByte(baseFirmware);
				// A fresh busy counter is used for the End handshake, which follows the same rules
				// as the Start request.
				retry = 0;
				while (true)
				{
					status = connectionManager.WriteMultipleRegisters("768", baseFirmwareString);
					if (status != null)
					{
						if (status.Contains("0x8000FFFF"))
						{
							failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out eventCodeStr);
							if (failureStatus != null)
							{
								if (failureStatus.Contains("0x80004005"))
								{
									if (firmwareType == 1)
									{
										DisplayConnectionLostFWUpdateRequest(page, "Base1", "connection lost");
									}
									else
									{
										DisplayConnectionLostFWUpdateRequest(page, "Base2", "connection lost");
									}
								}
								else
								{
									isFailed = true;
									if (firmwareType == 1)
									{
										DisplayConnectionLostFWUpdateRequest(page, "Base1", "deviceError");
									}
									else
									{
										DisplayConnectionLostFWUpdateRequest(page, "Base2", "deviceError");
									}
								}
							}
							else
							{
								failureInt = int.Parse(eventCodeStr, System.Globalization.NumberStyles.HexNumber);
								if (failureInt == Convert.ToInt32(GetFailureReason.ServerDeviceBusy))
								{
									retry++;
									if (retry >= 61)
									{
										if (firmwareType == 1)
										{
											DeviceBusy(page, "Base1");
										}
										else
										{
											DeviceBusy(page, "Base2");
										}
									}
									else
									{
										if (firmwareType == 1)
										{
											GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureInt, "Base1");
										}
										else
										{
											GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureInt, "Base2");
										}
										continue;
									}
								}
								else
								{
									if (firmwareType == 1)
									{
										FailureReason(failureInt, page, "Base1");
									}
									else
									{
										FailureReason(failureInt, page, "Base2");
									}
								}
							}
							retry = 0;
						}
						else
						{
							if (status.Contains("0x80004005") || status.Contains("0x80004004"))
							{
								if (firmwareType == 1)
								{
									DisplayConnectionLostFWUpdateRequest(page, "Base1", "connection lost");
								}
								else
								{
									DisplayConnectionLostFWUpdateRequest(page, "Base2", "connection lost");
								}
							}
							else
							{
								isFailed = true;
								if (firmwareType == 1)
								{
									DisplayConnectionLostFWUpdateRequest(page, "Base1", "deviceError");
								}
								else
								{
									DisplayConnectionLostFWUpdateRequest(page, "Base2", "deviceError");
								}
							}
						}
					}
					break;
				}
			}
			if (firmwareType == 1)
			{
				hasFailedCheck = isFailed || isBase1Failed;
			}
			else
			{
				hasFailedCheck = isFailed || isBase2Failed;
			}
			// The target bar and the overall bar get 10 after the End stage passes without a
			// failure flag.
			if (!hasFailedCheck)
			{
				if (firmwareType == 1)
				{
					page.SetControl("progBarBase1Update", "10");
					page.SetControl("progBarSystem", "10");
				}
				else
				{
					page.SetControl("progBarBase2Update", "10");
					page.SetControl("progBarSystem", "10");
				}
			}
			// true means this base's download failed.
			return hasFailedCheck;
		}

		/// <summary>
		/// Sends the remote firmware image and returns true on success, false on failure or
		/// cancellation. It first sets the remote bar's maximum from totalNumberPresent, and it
		/// records its outcome in the isRemoteFWDownloadFailed field, recomputed from isFailed and
		/// isRemoteFailed after each stage. The packet header, retry and handshake rules match the
		/// base download, and percentageCount is again a local copy advanced once per entry.
		/// </summary>
		private bool RemoteFirmwareDownload(IPage page, int totalNumberPresent, int percentageCount)
		{
			(page as UpdateProgress).progBarRemoteUpdateMaxValue(totalNumberPresent);
			PacketManagement packetManagement = new PacketManagement();
			FWUpdateRequest fwRequest = new FWUpdateRequest();
			bool download = false;
			// This is the same per-packet value as the base download; for example, 11000 / 550
			// packets = 20 with two targets present.
			int hexPacketCount = HexFile.dictRemoteFWNumberOfHexFrames.Count;
			int percentageIncrement;
			if (hexPacketCount == 0)
			{
				percentageIncrement = 100;
			}
			else if (totalNumberPresent == 3)
			{
				percentageIncrement = 6000 / hexPacketCount;
			}
			else if (totalNumberPresent == 2)
			{
				percentageIncrement = 11000 / hexPacketCount;
			}
			else
			{
				percentageIncrement = 25000 / hexPacketCount;
			}
			int eventCode;
			int retry = 0;
			int packetRetry = 0;
			int failureInt = 0;
			string eventCodeStr = string.Empty;
			page.SetControl("progBarRemoteUpdate", "0");
			// The size from the manifest's remote firmware entry is sent in both the Start and End
			// requests.
			int remoteFWFileSize = HexFile.GetFileSize(packageManifestVerify.RemoteFirmware.Name,packageManifestVerify);
			byte[] startRequestRemoteFW = new byte[6];
			startRequestRemoteFW = fwRequest.GetBytes(ActionField.Start, FWDeviceType.FWRemote, remoteFWFileSize);
			string startRequestRemoteFWString = fwRequest.GetStringFromByte(startRequestRemoteFW);
			// The bars are set to 10 before the Start request is written here, whereas the base
			// download sets them only after that stage passes.
			page.SetControl("progBarRemoteUpdate", "10");
			page.SetControl("progBarSystem", "10");
			while (true)
			{
				// Start handshake: null status is success, busy repeats up to 60 times through
				// GetFailureReasonFromDeviceUpdateProgress, and other failures are reported once
				// against Remote.
				status = connectionManager.WriteMultipleRegisters("768", startRequestRemoteFWString);
				if (status != null)
				{
					if (status.Contains("0x8000FFFF"))
					{
						failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out eventCodeStr);
						if (failureStatus != null)
						{
							if (failureStatus.Contains("0x80004005"))
							{
								DisplayConnectionLostFWUpdateRequest(page, "Remote", "connection lost");
							}
							else
							{
								isFailed = true;
								DisplayConnectionLostFWUpdateRequest(page, "Remote", "deviceError");
							}
						}
						else
						{
							eventCode = int.Parse(eventCodeStr, System.Globalization.NumberStyles.HexNumber);
							if (eventCode == Convert.ToInt32(GetFailureReason.ServerDeviceBusy))
							{
								retry++;
								if (retry >= 61)
								{
									DeviceBusy(page, "Remote");
								}
								else
								{
									GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)eventCode, "Remote");
									continue;
								}
							}
							else
							{
								FailureReason(eventCode, page, "Remote");
							}
						}
						retry = 0;
					}
					else
					{
						if (status.Contains("0x80004005") || status.Contains("0x80004004"))
						{
							DisplayConnectionLostFWUpdateRequest(page, "Remote", "connection lost");
						}
						else
						{
							isFailed = true;
							DisplayConnectionLostFWUpdateRequest(page, "Remote", "deviceError");
						}
					}
				}
				break;
			}
			// The gate for the packet loop is stored in a field rather than a local variable,
			// combining this method's isFailed with isRemoteFailed.
			isRemoteFWDownloadFailed = isFailed || isRemoteFailed;
			byte[] remoteFirmware = new byte[4];
			int count = 0;
			if (!isRemoteFWDownloadFailed)
			{
				page.SetControl("lblDownloadUpdate", Resources.FW_Update_DownloadingRemoteFW);
				foreach (KeyValuePair<int, byte[]> element in HexFile.dictRemoteFW)
				{
					//Element is the key value pair.
					int key = element.Key;
					byte[] tmpRemoteFW = element.Value;
					byte[] addressBytes = BitConverter.GetBytes(key);
					remoteFirmware[0] = addressBytes[0];
					remoteFirmware[1] = addressBytes[1];
					remoteFirmware[2] = addressBytes[2];
					ushort HexFramesCnt;
					// The frame count is taken by entry position, as in the other downloads.
					HexFile.dictRemoteFWNumberOfHexFrames.TryGetValue(count, out HexFramesCnt);
					count++;
					// percentageCount advances once per entry and feeds the overall percentage
					// label.
					percentageCount++;
					byte[] numberOfHexFramesBytes = BitConverter.GetBytes(HexFramesCnt);
					remoteFirmware[3] = numberOfHexFramesBytes[0];
					byte[] packetWithoutCRC = new byte[remoteFirmware.Length + tmpRemoteFW.Length];
					System.Array.Copy(remoteFirmware, 0, packetWithoutCRC, 0, remoteFirmware.Length);
					System.Array.Copy(tmpRemoteFW, 0, packetWithoutCRC, remoteFirmware.Length, tmpRemoteFW.Length);
					var packet = packetManagement.GetStringFromByte(packetWithoutCRC);
					packetRetry = 0;
					do
					{
						if (this.pauseDownload)
						{
							resetEvent.WaitOne();
						}
						if (this.userCancelled)
						{
							return false;
						}
						status = connectionManager.WriteMultipleRegisters("773", packet);
						// Example: percentageCount 300 and totalPercentageCount 400 give 75%.
						int percentDisplay = (100 * percentageCount) / totalPercentageCount;
						page.SetControl("progBarRemoteUpdate", percentageIncrement.ToString());
						page.SetControl("progBarSystem", percentageIncrement.ToString());
						page.SetControl("lblDownloadUpdate", Resources.FW_Update_DownloadingRemoteFW);
						page.SetControl("lblProgress", percentDisplay + "%");
						if (status != null)
						{
							if (status.Contains("0x8000FFFF"))
							{
								packetRetry++;
								// After three refusals, both failure outcomes of the event-code
								// read set isFailed here. A parsed code is reported through
								// GetFailureReasonFromDeviceUpdateProgress instead of
								// FailureReason, unlike the other two methods.
								if (packetRetry >= 3)
								{
									failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out eventCodeStr);
									if (failureStatus != null)
									{
										if (failureStatus.Contains("0x80004005"))
										{
											isFailed = true;
											DisplayConnectionLostFWUpdateRequest(page, "Remote", "connection lost");
										}
										else
										{
											isFailed = true;
											DisplayConnectionLostFWUpdateRequest(page, "Remote", "deviceError");
										}
									}
									else
									{
										failureInt = int.Parse(eventCodeStr, System.Globalization.NumberStyles.HexNumber);
										this.GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)failureInt, "Remote");
									}
									break;
								}
							}
							else
							{
								if (status.Contains("0x80004005") || status.Contains("0x80004004"))
								{
									DisplayConnectionLostFWUpdateRequest(page, "Remote", "connection lost");
								}
								else
								{
									isFailed = true;
									DisplayConnectionLostFWUpdateRequest(page, "Remote", "deviceError");
								}
								break;
							}
						}
						else
						{
							break;
						}
					}
					while (packetRetry < 3);

					// Rechecked after each packet so that a failure stops the loop.
					isRemoteFWDownloadFailed = isFailed || isRemoteFailed;

					if (isRemoteFWDownloadFailed)
					{
						break;
					}
				}
			}

			isRemoteFWDownloadFailed = isFailed || isRemoteFailed;
			// On failure, the overall bar on the current page is cleared to 0 without checking the
			// other targets, unlike the base download.
			if (!isRemoteFWDownloadFailed)
			{
				page.SetControl("lblDownloadUpdate", Resources.FW_Update_RemoteFWDownloaded);
			}
			else
			{
				(currentPage as IPage).SetControl("progBarSystem", "0");
			}

			isRemoteFWDownloadFailed = isFailed || isRemoteFailed;
			if (!isRemoteFWDownloadFailed)
			{
				// The End request repeats the file size, and the bars are set to 10 before it is
				// sent.
				remoteFirmware = fwRequest.GetBytes(ActionField.End, FWDeviceType.FWRemote, remoteFWFileSize);
				string remoteFirmwareString = fwRequest.GetStringFromByte(remoteFirmware);
				page.SetControl("progBarRemoteUpdate", "10");
				page.SetControl("progBarSystem", "10");
				retry = 0;
				while (true)
				{
					status = connectionManager.WriteMultipleRegisters("768", remoteFirmwareString);
					if (status != null)
					{
						if (status.Contains("0x8000FFFF"))
						{
							failureStatus = connectionManager.ReadHoldingRegisters("783", "1", out eventCodeStr);
							if (failureStatus != null)
							{
								if (failureStatus.Contains("0x80004005"))
								{
									DisplayConnectionLostFWUpdateRequest(page, "Remote", "connection lost");
								}
								else
								{
									isFailed = true;
									DisplayConnectionLostFWUpdateRequest(page, "Remote", "deviceError");
								}
							}
							else
							{
								eventCode = int.Parse(eventCodeStr, System.Globalization.NumberStyles.HexNumber);
								if (eventCode == Convert.ToInt32(GetFailureReason.ServerDeviceBusy))
								{
									retry++;
									if (retry >= 61)
									{
										DeviceBusy(page, "Remote");
									}
									else
									{
										GetFailureReasonFromDeviceUpdateProgress((GetFailureReason)eventCode, "Remote");
										continue;
									}
								}
								else
								{
									FailureReason(eventCode, page, "Remote");
								}
							}
							retry = 0;
						}
						else
						{
							if (status.Contains("0x80004005") || status.Contains("0x80004004"))
							{
								DisplayConnectionLostFWUpdateRequest(page, "Remote", "connection lost");
							}
							else
							{
								isFailed = true;
								DisplayConnectionLostFWUpdateRequest(page, "Remote", "deviceError");
							}
						}
					}
					break;
				}
			}
			// The result is the inverse of the final failure flag.
			isRemoteFWDownloadFailed = isFailed || isRemoteFailed;
			if (!isRemoteFWDownloadFailed)
			{
				download = true;
			}
			return download;
		}
	}
}
