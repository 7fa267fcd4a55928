using System;
using System.Collections;
using System.Diagnostics;
using System.IO;

using Algebra.Statistics;
using Algebra.Collections;

namespace Algebra.Matrix
{
	/// <summary>
	/// Creates an PCA from the given data
	/// </summary>
	public class PricipalComponentAnalysis
	{
		ArrayList Data ;
		int MeasurementsCount;

		/// <summary>
		/// Set by every AddDimension and cleared only at the end of Calculate, so scores are
		/// rebuilt lazily after the data changes.
		/// </summary>
		bool needRecalculation;

		GeneralMatrix gmres;
		GeneralMatrix RowDataAdjust;
		GeneralMatrix EigenVectors;
		GeneralMatrix EVec;
		GeneralMatrix gm;
		GeneralMatrix EigenValues;

		/// <summary>
		/// This clas holds our pricipal componenets
		/// </summary>
		public class PrincipalComponent : IComparable
		{
			public double EigenValue;
			public System.Collections.Generic.List<double> EigenVector;
			public int MyColumn;

			private double CompareEigenValue 
			{
				get 
				{
					// Negated so that an ascending Sort puts the largest eigenvalue first.
					return -1.0*EigenValue;
				}
			}

			public override bool Equals(object other)
			{
				return CompareTo(other) == 0;
			}

			public int CompareTo(object other)
			{
				PrincipalComponent pc = (PrincipalComponent)other;

				// The cast throws for a non-component, so only a null argument reaches this
				// branch, and it compares as an eigenvalue of zero.
				if (pc == null)
				{
					/// Null compares greater than an item
					double zero = 0.0;
					return CompareEigenValue.CompareTo(zero);
				}

				return CompareEigenValue.CompareTo(pc.CompareEigenValue);
			}

			public override int GetHashCode()
			{
				Debug.Assert(false);	// Dissallow this
				return 0;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public PricipalComponentAnalysis()
		{
			Data = new ArrayList();
			MeasurementsCount = 0;
			needRecalculation = true;
		}

		/// <summary>
		/// Add a data collection to the dimension collections, The collections must ALL have the same
		/// number of measurements in them
		/// </summary>
		/// <param name="data"></param>
		public void AddDimension(MeanAdjustedCollection data)
		{
			// The first series added fixes the required length; an empty first series leaves it at
			// zero, so the next series sets it again.
			if (MeasurementsCount == 0)
			{
				MeasurementsCount = data.Adjusted.Count;
			} 
			else 
			{
				if (MeasurementsCount != data.Adjusted.Count)
					throw new System.ApplicationException("For a PCA all dimensions supplied need to have same measurment count");
			}
			// The adjusted series is stored, not the wrapper, so Calculate reads it back as a
			// NumberCollection.
			Data.Add(data.Adjusted);
			needRecalculation = true;
		}

		/// <summary>
		/// Add a data collection to the dimension collections, The collections must ALL have the same
		/// number of measurements in them
		/// </summary>
		/// <param name="data"></param>
		public void AddDimension(double[] data)
		{
			AddDimension(new NumberCollection(data));
			needRecalculation = true;
		}

		/// <summary>
		/// Add a data collection to the dimension collections, The collections must ALL have the same
		/// number of measurements in them
		/// </summary>
		/// <param name="data"></param>
		public void AddDimension(NumberCollection data)
		{
			if (MeasurementsCount == 0)
			{
				MeasurementsCount = data.Count;
			} 
			else 
			{
				if (MeasurementsCount != data.Count)
					throw new System.ApplicationException("For a PCA all dimensions supplied need to have same measurment count");
			}
			Data.Add(data);
			needRecalculation = true;
		}

		/// <summary>
		/// Helper function for dumping the matrices to a file
		/// </summary>
		/// <param name="gm"></param>
		/// <param name="StepName"></param>
		private void ShowMatrix(GeneralMatrix gm,string StepName)
		{
			using (System.IO.StreamWriter sw = new StreamWriter(Path.Combine(Path.GetTempPath(), "PCA.txt"),true))
			{
				sw.WriteLine(StepName);
				for(int i=0;i<gm.RowDimension;i++)
				{
					for(int j=0;j<gm.ColumnDimension;j++)
					{
						sw.Write(" {0,10:F6}",gm.Array[i][j]);
					}
					sw.WriteLine();
				}
				sw.WriteLine("****************************************************");
			}
		}

		/// <summary>
		/// Calculate all of the eigen values
		/// </summary>
		/// <param name="DataPercentMinimal">Return only the Eigen Values (as percentages) that 
		/// provide at least this percentage of the data found, they are returned in descending order</param>
		/// <returns></returns>
		public double[] SortedEigenValues(double DataPercentMinimal)
		{
			// This rebuilds the covariance matrix on every call and ignores the cached one from
			// Calculate.
			GeneralMatrix gm = new GeneralMatrix(Data.Count,Data.Count);

			for(int i=0;i<Data.Count ;i++)
			{
				for(int j=0;j<Data.Count ;j++)
				{
					gm.SetElement(i,j, Covariance.Calculate(Data[i] as NumberCollection,Data[j] as NumberCollection));
				}
			}

			/// We now know the covariance matrix

			/// In this case we need the EigenValue from largest to smallest
			double[] retval2 = gm.Eigen().RealEigenvalues;
			double total = 0.0;

			ArrayList myarray = new ArrayList();
			for(int i=0;i<retval2.Length;i++)
			{
				myarray.Add(retval2[i]);
				total+=retval2[i];
			}

			/// Now sum each value (Starting at the end of iut) until we meet our data minimal
			/// and exit the loop
			double SumValue = 0.0;
			int Count = 0;
			// Eigenvalues are walked from the end of the array as percentages of the total, until
			// the running share passes DataPercentMinimal. For example, eigenvalues 1, 3 and 6
			// with a minimum of 55 stop after 60 percent and give Count 1.
			for(int j=myarray.Count-1;j>=0;j--)
			{
                SumValue += ((double)myarray[j] / total) * 100.0;
				Count++;
				// The loop condition keeps j at zero or above, so only the percentage test can end
				// the loop early.
				if (SumValue > DataPercentMinimal || j < 0)
					break;
			}

			double[] samples = new double[Count];
			int j1 = 0;
			for(int j=myarray.Count-1;j>=myarray.Count-Count;j--)
			{
                samples[j1++] = ((double)myarray[j] / total) * 100.0;
			}
			return samples;
		}


		/// <summary>
		/// Calculate the PCA : Returns the component vectors as number collections
		/// This example will return the best fit rotation no matter what the data
		/// </summary>
		/// <param name="Components">The number of compenent vectors to return</param>
		/// <returns></returns>
		public ArrayList CalculateXComponent(int Components)
		{
			Calculate();

			// A count of zero, or more than the number of series, returns every component column.
			int columns = Components;
			if (columns > gmres.ColumnDimension)
				columns = gmres.ColumnDimension;

			if (columns == 0)
				columns = gmres.ColumnDimension;

			int Measurements = gmres.RowDimension;

			ArrayList retval1 = new ArrayList();
			for(int i=0;i<columns;i++)			// Grab for the wanted components
			{
				double[] samples = new double[Measurements];
				for(int j=0;j<Measurements;j++)
				{
					samples[j] = gmres.Array[j][i];
				}
				retval1.Add(samples);
			}
			return retval1;
		}

		/// <summary>
		/// Calculate the PCA : Returns the component vectors as number collections
		/// This example will return the best fit rotation no matter what the data
		/// 
		/// PercentFound is the minimal amount of data
		/// you wish to find in the PCA.
		/// </summary>
		/// <param name="PercentFound"></param>
		/// <returns></returns>
		public ArrayList CalculateXPercent(double PercentFound)
		{
			Calculate();

			// Only the count of qualifying eigenvalues is used here. The scores are taken from the
			// first columns of gmres in sort order, which need not match the order
			// SortedEigenValues reads.
			int columns = SortedEigenValues(PercentFound).Length;
			if (columns > gmres.ColumnDimension)
				columns = gmres.ColumnDimension;

			if (columns == 0)
				columns = gmres.ColumnDimension;

			int Measurements = gmres.RowDimension;

			ArrayList retval1 = new ArrayList();
			for(int i=0;i<columns;i++)			// Grab for the wanted components
			{
				double[] samples = new double[Measurements];
				for(int j=0;j<Measurements;j++)
				{
					samples[j] = gmres.Array[j][i];
				}
				retval1.Add(samples);
			}
			return retval1;
		}

		/// <summary>
		/// Does all the hard PCA calculation work here
		/// </summary>
		private void Calculate()
		{
			if (needRecalculation)
			{
				// With false, components only carry their column index, and each eigenvector is
				// copied from a column of EVec.
				bool OrderLargestToSmallest = false;
				ArrayList CompArray = new ArrayList();

				// Data must not be empty, and every series is read as a NumberCollection with
				// nc.Count values.
				NumberCollection nc = Data[0] as NumberCollection;
				GeneralMatrix gm2 = new GeneralMatrix(nc.Count,Data.Count);
				for(int i=0;i<nc.Count ;i++)
				{
					for(int j=0;j<Data.Count ;j++)
					{
						gm2.SetElement(i,j, (Data[j] as NumberCollection)[i]);
					}
				}
				ShowMatrix(gm2, "Initial Matrix");
				gm = new GeneralMatrix(Data.Count,Data.Count);
				for(int i=0;i<Data.Count ;i++)
				{
					for(int j=0;j<Data.Count ;j++)
					{
						gm.SetElement(i,j, Covariance.Calculate(Data[i] as NumberCollection,Data[j] as NumberCollection));
					}
				}

				ShowMatrix(gm, "Covariantie Matrix");

				/// We now know the covariance matrix

				double[] retval2 = gm.Eigen().RealEigenvalues;
				EigenValues = new GeneralMatrix(retval2,1);

				ShowMatrix(EigenValues, "EigenValues");

                // Column k of V is the eigenvector for eigenvalue k of the same decomposition.
                EVec = gm.Eigen().GetV();

				for(int i=0;i<retval2.Length;i++)
				{
					PrincipalComponent pc = new PrincipalComponent();
					PrincipalComponent pc2 = new PrincipalComponent();
					pc.EigenValue = retval2[i];
					pc2.EigenValue = retval2[i];
					pc.EigenVector = new System.Collections.Generic.List<double>(EVec.Array[i]);
					pc2.MyColumn = i;

					if (OrderLargestToSmallest)
						CompArray.Add(pc);
					else
						CompArray.Add(pc2);
				}

				// Descending eigenvalue order, by CompareTo, decides the column order of
				// EigenVectors and therefore of the scores.
				CompArray.Sort();
				EigenVectors = new GeneralMatrix(CompArray.Count,CompArray.Count);

				if (OrderLargestToSmallest)		// This is plain wrong.  It is cool to order them largest to 
					// smallest, but not to place them in the columns of the 
					// EigenVectors
				{
					for(int i=0;i<CompArray.Count;i++)
					{
						PrincipalComponent pc = CompArray[i] as PrincipalComponent;

						for(int j = 0;j<CompArray.Count;j++)
						{
							EigenVectors.SetElement(i,j, pc.EigenVector[j]);
						}
					}
				} 
				else 
				{
					for(int i=0;i<CompArray.Count;i++)
					{
						for(int j = 0;j<CompArray.Count;j++)
						{
							PrincipalComponent pc = CompArray[j] as PrincipalComponent;
							// Column j of EigenVectors becomes the eigenvector of the j-th largest
							// eigenvalue.
							EigenVectors.SetElement(i,j, EVec.Array[i][pc.MyColumn]);
						}
					}
				}

				ShowMatrix(EigenVectors, "Eigen Vectors");

				RowDataAdjust = new GeneralMatrix(MeasurementsCount,Data.Count);

				for(int i=0;i<MeasurementsCount;i++)
				{
					for(int j=0;j<Data.Count;j++)
					{
						NumberCollection nc2 = Data[j] as NumberCollection;
						RowDataAdjust.SetElement(i,j,nc2[i]);
					}
				}
				ShowMatrix(RowDataAdjust, "Rowdata Adjusted");

				// Multiplying the (measurements x series) data by the (series x series)
				// eigenvectors gives one score column per component, largest variance first.
				gmres = RowDataAdjust.Multiply(EigenVectors);

				ShowMatrix(gmres,"PCA Scores");

				needRecalculation = false;
			}

		}
	}
}
