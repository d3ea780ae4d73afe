using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using com.elmeren.containers;
using com.elmeren.database.factories;
using com.elmeren.documents;
using com.elmeren.utilities;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Util;
using MiraTro.Components.Logging;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.search
{
	/// <summary>
	/// The keyword search index (Lucene) kept in one folder, ccNameFactory.LUCENE_INDEX_FOLDER
	/// (the "idx" folder backup saves). Documents and business cards are added as they are saved
	/// and removed as they are deleted; a search runs over every indexed field of one kind of
	/// record. When the folder holds no index the first use builds it from the whole database.
	/// With QueueMode on, changes are queued and written by a background thread.
	/// </summary>
	internal class IndexManager : IIndexManager
	{
		#region Constants

		private const string sCLASS_NAME = "IndexManager";
		private const string ID_FIELD = "id";
		private const string DOCTYPE_FIELD = "doctype";
		private const LuceneVersion VERSION = LuceneVersion.LUCENE_48;

		#endregion

		#region Member Variables

		private static readonly Dictionary<string, IndexManager> _instances = new Dictionary<string, IndexManager>();
		private static bool _indexDeletedThisSession;

		private readonly object _lock = new object();
		private readonly string _indexFolder;
		private readonly Analyzer _analyzer = new StandardAnalyzer(VERSION);
		private readonly BaseTranslator[] _translators = { new DocumentTranslator(), new BusinessCardTranslator() };
		private readonly Queue<ThreadStart> _queue = new Queue<ThreadStart>();
		private IndexWriter _writer;
		private Thread _queueThread;
		private bool _queueMode;
		private bool _queuePaused;
		private bool _shutdown;

		public event EventHandler OnDocumentAdded;

		#endregion

		#region Construction

		private IndexManager(string indexFolder)
		{
			_indexFolder = indexFolder;
		}

		/// <summary>
		/// The one manager of the index in that folder. With bCreateIfMissing an empty folder gets
		/// its index built from the database, except after the index was deleted in this session: it
		/// is then rebuilt at the next start.
		/// </summary>
		public static IIndexManager GetInstance(string indexFolder, bool bCreateIfMissing)
		{
			lock (_instances)
			{
				IndexManager manager;
				if (!_instances.TryGetValue(indexFolder, out manager))
				{
					manager = new IndexManager(indexFolder);
					_instances.Add(indexFolder, manager);
					if (bCreateIfMissing && !_indexDeletedThisSession && !manager.IndexExists)
					{
						manager.CreateIndex();
					}
				}
				return manager;
			}
		}

		private bool IndexExists
		{
			get
			{
				if (!System.IO.Directory.Exists(_indexFolder))
				{
					return false;
				}
				using (Lucene.Net.Store.FSDirectory directory = Lucene.Net.Store.FSDirectory.Open(new DirectoryInfo(_indexFolder)))
				{
					return DirectoryReader.IndexExists(directory);
				}
			}
		}

		private IndexWriter Writer
		{
			get
			{
				if (_writer == null)
				{
					System.IO.Directory.CreateDirectory(_indexFolder);
					IndexWriterConfig config = new IndexWriterConfig(VERSION, _analyzer);
					config.OpenMode = OpenMode.CREATE_OR_APPEND;
					_writer = new IndexWriter(Lucene.Net.Store.FSDirectory.Open(new DirectoryInfo(_indexFolder)), config);
				}
				return _writer;
			}
		}

		#endregion

		#region IIndexManager Members

		public bool QueueMode
		{
			get { return _queueMode; }
			set
			{
				_queueMode = value;
				if (_queueMode && _queueThread == null)
				{
					_shutdown = false;
					_queueThread = new Thread(ProcessQueue);
					_queueThread.IsBackground = true;
					_queueThread.Start();
				}
			}
		}

		public int IndexCount
		{
			get
			{
				lock (_lock)
				{
					return Writer.NumDocs;
				}
			}
		}

		/// <summary>
		/// Starts a new index and adds every document folder's documents and every contact.
		/// </summary>
		public bool CreateIndex()
		{
			try
			{
				_indexDeletedThisSession = false;
				lock (_lock)
				{
					Writer.DeleteAll();
				}
				foreach (ccDigitalDocContainer folder in new AllDigitalDocFolderFactory().LoadDocumentFolders())
				{
					foreach (acDocument document in folder.getAllDocuments())
					{
						AddToIndex(document);
					}
				}
				foreach (acNRBase contact in new AllContactFactory().LoadContacts())
				{
					AddToIndex(contact);
				}
				lock (_lock)
				{
					Writer.Commit();
				}
				return true;
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASS_NAME, "CreateIndex()", ex, "The keyword search index could not be built.", false, false);
				return false;
			}
		}

		/// <summary>
		/// Removes the index files; false when they are in use and could not all be deleted.
		/// </summary>
		public bool DeleteIndex()
		{
			lock (_lock)
			{
				_indexDeletedThisSession = true;
				CloseWriter();
				try
				{
					if (System.IO.Directory.Exists(_indexFolder))
					{
						foreach (string file in System.IO.Directory.GetFiles(_indexFolder))
						{
							File.Delete(file);
						}
					}
					return true;
				}
				catch (Exception ex)
				{
					ccErrorLogger.logError(sCLASS_NAME, "DeleteIndex()", ex, "The keyword search index could not be deleted.", false, false);
					return false;
				}
			}
		}

		public void PauseQueueProcessing()
		{
			_queuePaused = true;
		}

		public void ResumeQueueProcessing()
		{
			_queuePaused = false;
			lock (_queue)
			{
				Monitor.PulseAll(_queue);
			}
		}

		/// <summary>
		/// Writes what is queued, then releases the index.
		/// </summary>
		public void Close()
		{
			ProcessPendingChanges();
			ShutdownQueueNow();
			lock (_lock)
			{
				CloseWriter();
			}
			lock (_instances)
			{
				_instances.Remove(_indexFolder);
			}
		}

		public void RemoveDocument(Guid nrDocId)
		{
			Enqueue(delegate { RemoveFromIndex(nrDocId.ToString()); Commit(); });
		}

		public void SaveDocument(acNRBase doc)
		{
			Enqueue(delegate
			{
				if (AddToIndex(doc))
				{
					Commit();
					if (OnDocumentAdded != null)
					{
						OnDocumentAdded(this, EventArgs.Empty);
					}
				}
			});
		}

		public void Optimize()
		{
			lock (_lock)
			{
				Writer.ForceMerge(1);
				Writer.Commit();
			}
		}

		/// <summary>
		/// IDs of the records of that kind whose indexed text matches the query (Lucene query
		/// syntax; text that is not valid syntax is searched for as plain words).
		/// </summary>
		public List<ccID> Search(string query, WorkflowDocumentType docType)
		{
			List<ccID> ids = new List<ccID>();
			string docTypeValue = GetDocTypeValue(docType);
			if (docTypeValue == null || string.IsNullOrEmpty(query) || !IndexExists)
			{
				return ids;
			}

			lock (_lock)
			{
				using (DirectoryReader reader = DirectoryReader.Open(Writer, true))
				{
					List<string> fields = new List<string>();
					foreach (string field in MultiFields.GetIndexedFields(reader))
					{
						if (field != ID_FIELD && field != DOCTYPE_FIELD)
						{
							fields.Add(field);
						}
					}
					if (fields.Count == 0)
					{
						return ids;
					}

					MultiFieldQueryParser parser = new MultiFieldQueryParser(VERSION, fields.ToArray(), _analyzer);
					parser.DefaultOperator = Operator.AND;
					Query textQuery;
					try
					{
						textQuery = parser.Parse(query);
					}
					catch (ParseException)
					{
						textQuery = parser.Parse(QueryParserBase.Escape(query));
					}

					BooleanQuery fullQuery = new BooleanQuery();
					fullQuery.Add(textQuery, Occur.MUST);
					fullQuery.Add(new TermQuery(new Term(DOCTYPE_FIELD, docTypeValue)), Occur.MUST);

					IndexSearcher searcher = new IndexSearcher(reader);
					TopDocs hits = searcher.Search(fullQuery, Math.Max(1, reader.MaxDoc));
					foreach (ScoreDoc hit in hits.ScoreDocs)
					{
						ccID id = new ccID(searcher.Doc(hit.Doc).Get(ID_FIELD));
						if (!ids.Contains(id))
						{
							ids.Add(id);
						}
					}
				}
			}
			return ids;
		}

		/// <summary>
		/// Drops what is queued and stops the background thread at once.
		/// </summary>
		public void ShutdownQueueNow()
		{
			lock (_queue)
			{
				_queue.Clear();
				_shutdown = true;
				Monitor.PulseAll(_queue);
			}
			_queueThread = null;
			_queueMode = false;
		}

		#endregion

		#region Helpers

		private static string GetDocTypeValue(WorkflowDocumentType docType)
		{
			switch (docType)
			{
				case WorkflowDocumentType.wdtDigitalDoc:
					return "document";
				case WorkflowDocumentType.Contact:
					return "contact";
				default:
					return null;
			}
		}

		/// <summary>
		/// Replaces the record's entry; false when no translator handles the record.
		/// </summary>
		private bool AddToIndex(acNRBase doc)
		{
			foreach (BaseTranslator translator in _translators)
			{
				Lucene.Net.Documents.Document entry = translator.Translate(doc);
				if (entry != null)
				{
					lock (_lock)
					{
						RemoveFromIndex(doc.ID.ToString());
						Writer.AddDocument(entry);
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Documents index their id analyzed and cards as one term, so both forms are removed.
		/// </summary>
		private void RemoveFromIndex(string id)
		{
			lock (_lock)
			{
				Writer.DeleteDocuments(new Term(ID_FIELD, id), new Term(ID_FIELD, id.ToUpper()), new Term(ID_FIELD, id.ToLower()));
				Query analyzedId = new QueryParser(VERSION, ID_FIELD, _analyzer).Parse("\"" + QueryParserBase.Escape(id) + "\"");
				Writer.DeleteDocuments(analyzedId);
			}
		}

		private void Commit()
		{
			lock (_lock)
			{
				Writer.Commit();
			}
		}

		private void CloseWriter()
		{
			if (_writer != null)
			{
				_writer.Dispose();
				_writer = null;
			}
		}

		/// <summary>
		/// After the index was deleted nothing is written until it is built again, so that the next
		/// start finds no index and rebuilds it whole.
		/// </summary>
		private void Enqueue(ThreadStart change)
		{
			if (_indexDeletedThisSession)
			{
				return;
			}
			if (!_queueMode)
			{
				change();
				return;
			}
			lock (_queue)
			{
				_queue.Enqueue(change);
				Monitor.PulseAll(_queue);
			}
		}

		private void ProcessPendingChanges()
		{
			while (true)
			{
				ThreadStart change;
				lock (_queue)
				{
					if (_queue.Count == 0)
					{
						return;
					}
					change = _queue.Dequeue();
				}
				RunChange(change);
			}
		}

		private void ProcessQueue()
		{
			while (true)
			{
				ThreadStart change;
				lock (_queue)
				{
					while (!_shutdown && (_queue.Count == 0 || _queuePaused))
					{
						Monitor.Wait(_queue);
					}
					if (_shutdown)
					{
						return;
					}
					change = _queue.Dequeue();
				}
				RunChange(change);
			}
		}

		private static void RunChange(ThreadStart change)
		{
			try
			{
				change();
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError(sCLASS_NAME, "RunChange()", ex, "A change to the keyword search index failed.", false, false);
			}
		}

		#endregion
	}
}
