/*
 * Serializes two Mirror network messages: Register installs the write and read functions into
 * Mirror's generic Writer and Reader slots, so it must run before either message is sent or
 * received. Each reader takes fields in exactly the order its writer emits them.
 */
using System.Collections.Generic;
using System.IO;
using Mirror;
using UnityEngine;


namespace MoreGameBase
{
	public struct ScratchMessage : NetworkMessage
	{
		public uint netId;
		public byte componentIndex;
		public Vector2[] drawPosList;
	}

	public struct CardFinishedMessage : NetworkMessage
	{
		public uint netId;
		public byte componentIndex;
	}

	public static class CustomReadWriteFunctions
	{
		public static void Register()
		{
			// Assigning here replaces any serializer already installed for this message type.
			Writer<ScratchMessage>.write = WriteScratch;
			Reader<ScratchMessage>.read = ReadScratch;

			Writer<CardFinishedMessage>.write = WriteCardFinished;
			Reader<CardFinishedMessage>.read = ReadCardFinished;
		}

		public static void WriteScratch(this NetworkWriter writer, ScratchMessage value)
		{
			writer.Write(value.netId);
			writer.Write(value.componentIndex);
			// Layout is netId, componentIndex, an int point count, then each point; three points
			// give count 3 followed by three Vector2 values. drawPosList must be non-null here.
			writer.Write(value.drawPosList.Length);
			foreach (Vector2 vec in value.drawPosList) writer.Write(vec);
		}

		public static ScratchMessage ReadScratch(this NetworkReader reader)
		{
			ScratchMessage message = new ScratchMessage
			{
				netId = reader.Read<uint>(),
				componentIndex = reader.Read<byte>(),
			};

			int count = reader.Read<int>();
			// Without this check, a negative count would skip the loop and read as an empty list.
			if (count < 0)
				throw new InvalidDataException("ScratchMessage has a negative point count: " + count);

			// Points are collected as they are read, so the list only grows as far as the data actually goes.
			List<Vector2> points = new List<Vector2>();
			for(int i = 0; i < count; i++)
			{
				points.Add(reader.Read<Vector2>());
			}
			message.drawPosList = points.ToArray();

			return message;
		}

		public static void WriteCardFinished(this NetworkWriter writer, CardFinishedMessage value)
		{
			writer.Write(value.netId);
			writer.Write(value.componentIndex);
		}

		public static CardFinishedMessage ReadCardFinished(this NetworkReader reader)
		{
			// Field order must mirror WriteCardFinished.
			CardFinishedMessage message = new CardFinishedMessage
			{
				netId = reader.Read<uint>(),
				componentIndex = reader.Read<byte>()
			};

			return message;
		}


	}
}
