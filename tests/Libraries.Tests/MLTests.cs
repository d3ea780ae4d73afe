/*
 * Exercises the machine learning library. A small network is trained on XOR with Backpropagation
 * and with ARPROP, and GenericGA and GESA evolve three genes towards 0.5. QT clustering groups six
 * points, OCFS and ChiSquare select features from two small document categories, and DiffEngine
 * compares two strings. Fixed seeds, fixed data and epoch or generation limits keep each test
 * repeatable and bounded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ElmeRen.SPI.Core.MathLib.Matrix;
using ElmeRen.SPI.Core.ML.Clustering;
using ElmeRen.SPI.Core.ML.Clustering.Algorithms;
using ElmeRen.SPI.Core.ML.GA;
using ElmeRen.SPI.Core.ML.GA.GESA;
using ElmeRen.SPI.Core.ML.NLP;
using ElmeRen.SPI.Core.ML.NLP.FeatureSelection;
using ElmeRen.SPI.Core.ML.NN;
using ElmeRen.SPI.Core.ML.NN.Data;
using ElmeRen.SPI.Core.ML.NN.Initializations;
using ElmeRen.SPI.Core.ML.NN.Training;
using ElmeRen.SPI.Core.ML.Utilities.Strings.DiffEngine;
using Xunit;

namespace Libraries.Tests
{
	public class MLTests
	{
		/// <summary>
		/// Writes the four XOR rows to a memory stream as patterns and returns a reader over the
		/// same stream.
		/// </summary>
		static DataPatternReader XorPatterns()
		{
			MemoryStream stream = new MemoryStream();
			DataPatternWriter writer = new DataPatternWriter(stream, true);
			foreach (float[] row in new[] { new float[] { 0, 0, 0 }, new float[] { 0, 1, 1 }, new float[] { 1, 0, 1 }, new float[] { 1, 1, 0 } })
				writer.Write(new DataPattern { InputValues = new List<float> { row[0], row[1] }, OutputValues = new List<float> { row[2] } });
			writer.Flush();
			// Rewinds the stream, or the reader would start at its end and find no records.
			stream.Position = 0;
			return new DataPatternReader(stream, true);
		}

		static float Run(NeuralNetwork network, float a, float b)
		{
			NeuralNetwork.ExecuteNetwork(ref network, new List<float> { a, b });
			// Neurons are numbered from 1, as the weight loop below shows, so index 1 is the
			// single output.
			return network.Layers[network.OutputLayerPtr].Output[1];
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void TrainsXorAndRunsIt(bool rprop)
		{
			DataPatternReader reader = XorPatterns();
			Assert.Equal(4, reader.RecordCount);
			NeuralNetwork network = NeuralNetwork.CreateNetwork(2, new[] { 4 }, 1);
			network.ErrorThreshold = 0.01f;
			// A fixed seed gives the same starting weights on every run.
			Random random = new Random(7);
			for (int layer = 1; layer <= network.OutputLayerPtr; layer++)
				for (int neuron = 1; neuron <= network.Layers[layer].Neurons; neuron++)
					for (int weight = 0; weight <= network.Layers[layer - 1].Neurons; weight++)
						network.Layers[layer].Weights[neuron][weight] = (float)random.NextDouble() - 0.5f;
			// Throws once the epoch count passes 50000, so a run that does not converge fails
			// instead of running forever.
			EventHandler<TrainingEventArgs> limit = (s, e) => { if (e.Network.Epochs > 50000) throw new TimeoutException("no convergence"); };
			if (rprop)
			{
				// ARPROP takes the handler as an event and Backpropagation as a field. Both are
				// removed in finally so the static handler does not stay attached for later tests.
				ARPROP.OnEpochCompleted += limit;
				try { ARPROP.TrainNetwork(ref network, reader); } finally { ARPROP.OnEpochCompleted -= limit; }
			}
			else
			{
				Backpropagation.OnEpochCompleted = limit;
				try { Backpropagation.TrainNetwork(ref network, reader, BackpropagationSettings.CreateSettings(0.5f, 0.9f)); } finally { Backpropagation.OnEpochCompleted = null; }
			}
			// Outputs are judged against 0.5, so the trained network must only get the XOR truth
			// table right, not match it exactly.
			Assert.True(Run(network, 0, 0) < 0.5f);
			Assert.True(Run(network, 0, 1) > 0.5f);
			Assert.True(Run(network, 1, 0) > 0.5f);
			Assert.True(Run(network, 1, 1) < 0.5f);
		}
			/// <summary>
			/// The sum of squared distances of the genes from 0.5, where lower is better. For
			/// example, genes 0.4, 0.5 and 0.6 give 0.01 + 0 + 0.01 = 0.02.
			/// </summary>
			static float Distance(float[] genes)
		{
			float sum = 0;
			foreach (float gene in genes)
				sum += (gene - 0.5f) * (gene - 0.5f);
			return sum;
		}

		[Fact]
		public void EvolvesGenomesToTheFitnessGoal()
		{
			// Evolution stops once the best fitness falls below 0.001 or after 3000 generations.
			EvolutionStopCondition stop = (best, generation) => best.Fitness < 0.001f || generation >= 3000;
			GenericGA<GenericPopulation<GenericClan>> ga = new GenericGA<GenericPopulation<GenericClan>>(3, Distance, stop, 40, 4, 0.1f, 0.8f, 0f, 1f);
			ga.Initialize();
			ga.Execute();
			Assert.True(ga.Population.BestGenome.Fitness < 0.001f, "GA best " + ga.Population.BestGenome.Fitness + " after " + ga.GenerationCounter);

			GESA gesa = new GESA(3, Distance, stop, 40, 4, 0.1f, 0f, 1f);
			gesa.Initialize();
			gesa.Execute();
			Assert.True(gesa.Population.BestGenome.Fitness < 0.001f, "GESA best " + gesa.Population.BestGenome.Fitness + " after " + gesa.GenerationCounter);
			// Besides reaching the goal, GESA must end with a mutation rate below 0.1.
			Assert.True(gesa.Population.MutationRate < 0.1f);
		}

		[Fact]
		public void ClustersPointsWithQT()
		{
			double[][] points = { new[] { 0.1, 0.1 }, new[] { 0.8, 0.8 }, new[] { 0.12, 0.1 }, new[] { 0.82, 0.79 }, new[] { 0.1, 0.13 }, new[] { 0.5, 0.1 } };
			Matrix data = new Matrix(points.Length, 2);
			for (int i = 0; i < points.Length; i++)
				for (int j = 0; j < 2; j++)
					data.SetElement(i, j, points[i][j]);
			// With 0.2 the points form three groups, largest first: three near (0.1, 0.1), two
			// near (0.8, 0.8) and the single point (0.5, 0.1). The second cluster's x centroid is
			// (0.8 + 0.82) / 2 = 0.81.
			List<Cluster> clusters = new QT(0.2).ClusterDataSet(data);
			Assert.Equal(new[] { 3, 2, 1 }, clusters.ConvertAll(c => c.Nodes.Count).ToArray());
			Assert.Equal(0.81, clusters[1].GetCentroid()[0], 3);
		}

		static DocumentCategoryCollection Documents(IFeatureSelection selection)
		{
			// The stop words "the" and "a" are left out of the features, and the expected features
			// below are upper case.
			DocumentCategoryCollection categories = new DocumentCategoryCollection(selection, new StopWordHandler(new List<string> { "the", "a" }));
			DocumentCategory receipts = new DocumentCategory("Receipts");
			receipts.AddDocument("The total tax paid in cash");
			receipts.AddDocument("Receipt total, tax and a tip");
			receipts.AddDocument("Total due paid by card");
			DocumentCategory cards = new DocumentCategory("Cards");
			cards.AddDocument("Phone, email and the company name");
			cards.AddDocument("Email, phone and fax of a company");
			cards.AddDocument("Company web site and email");
			categories.Add(receipts);
			categories.Add(cards);
			categories.Initialize();
			return categories;
		}

		[Fact]
		public void SelectsFeaturesOfADocumentSet()
		{
			// the terms of highest energy that together pass the threshold
			DocumentCategoryCollection categories = Documents(new OCFS(0.3));
			categories.SelectFeatures();
			Assert.Equal(new[] { "TOTAL", "EMAIL", "COMPANY", "TAX", "PAID", "PHONE" }, categories.SelectedFeatures);
			// the two terms per category that depend most on it
			categories = Documents(new ChiSquare(2, false));
			categories.SelectFeatures();
			Assert.Equal(new[] { "TOTAL", "TAX", "EMAIL", "COMPANY" }, categories.SelectedFeatures);
		}

		[Fact]
		public void DiffsTwoStrings()
		{
			string source = "the quick brown fox", dest = "the quick red fox!";
			DiffEngine engine = new DiffEngine();
			engine.ProcessDiff(new DiffList_CharData(source), new DiffList_CharData(dest));
			string rebuilt = "";
			// Rebuilds the destination from the spans: unchanged text is taken from the source,
			// added or replaced text from the destination, and deleted source text is skipped.
			foreach (DiffResultSpan span in engine.DiffReport())
			{
				if (span.Status == DiffResultSpanStatus.NoChange)
					rebuilt += source.Substring(span.SourceIndex, span.Length);
				else if (span.Status != DiffResultSpanStatus.DeleteSource)
					rebuilt += dest.Substring(span.DestIndex, span.Length);
			}
			Assert.Equal(dest, rebuilt);
			// The report starts with the ten unchanged characters "the quick ".
			Assert.Equal("NoChange (Dest: 0,Source: 0) 10", engine.DiffReport()[0].ToString());
			// Span 6 adds the one character at destination index 17, the "!" that ends "the quick
			// red fox!", and has no source index.
			Assert.Equal("AddDestination (Dest: 17,Source: -1) 1", engine.DiffReport()[6].ToString());
		}
	}
}
